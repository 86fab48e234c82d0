/*
 * Fills the sky-level detail panel and handles starting a sky battle from it. init takes a
 * DSkyland and reads its ISkyland spec. It then shows the level's monster, name and level, fills
 * the experience bar, challenge count and skill icons, and enables difficulty toggles up to the
 * level's reached difficulty. ToCombatPrepareDelegate reads the panel's level data and toggles,
 * stores the chosen difficulty and level in the application variables, and opens combat
 * preparation. RequestFriendFieldAction shows a confirm dialog for the "Game.requestFriend.field"
 * event and closes it on either answer.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Action;
using FennoDex.Delegate;

public class UISkyDetailController : UIController {

    public Transform cameraTrans;

    public GameObject monsterPrefab;
    public Transform monsterAnchor;

    public UILabel monsterName;
    public UILabel monsterLevel;
    public UILabel expLabel;
    public UISlider expBar;

    public GameObject[] toggles;
    public GameObject[] clearFlags;

    public UISprite[] skillSprites;

    public UILabel ownChallengeTimes;

    public ISkyland skylandInfo {
        get;
        private set;
    }

    public DSkyland skylandData {
        get;
        private set;
    }

    public override void init(object param) {
        // The param must be a DSkyland, since its RefId is read on the next line.
        skylandData = param as DSkyland;
        skylandInfo = FennoDexApplication.getSpecItem<ISkyland>(skylandData.RefId);
         
        JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as JsonData;

        IMonster monsterInfo = FennoDexApplication.getSpecItem<IMonster>(skylandInfo.MonsterId);

        GameObject monster = GameObject.Instantiate(monsterPrefab) as GameObject;
        // The monster is created under monsterAnchor and named by its MonsterId. It is given the
        // detail camera, turned left and set to idle.
        monster.initGameObject(monsterAnchor, skylandInfo.MonsterId);
        UIMonsterController monsterCtrl = monster.GetComponent<UIMonsterController>();
        monsterCtrl.refCameraTrans = cameraTrans;
        monsterCtrl.setData(monsterInfo);
        monsterCtrl.turnLeft();
        monsterCtrl.setBaseAnimation("idle", 1.0f);
        

        monsterName.text = JsonUtil.getString("ui.monster.name." + skylandInfo.MonsterId);
        monsterLevel.text = skylandData.Level.ToString();

        //设置经验条
        long curExp = skylandData.Exp;
        // Exp2 appears to be the total experience for a level. The bar shows progress between the
        // previous level's total and this level's total. For example, at level 3 with Exp2(2)=200,
        // Exp2(3)=500 and curExp=350, the value is 150/300 = 0.5. At level 1 the lower bound is 0.
        long upperExp = 0;
        if (skylandData.Level > 1) {
            upperExp = FennoDexApplication.getSpecItem<ISkyExp>((skylandData.Level - 1).ToString()).Exp2;
        }
        long lowerExp = FennoDexApplication.getSpecItem<ISkyExp>(skylandData.Level.ToString()).Exp2;
        expBar.value = (float)(curExp - upperExp) / (lowerExp - upperExp);

        //挑战次数
        DPlayerProfile playerData = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        ownChallengeTimes.text = playerData.SkyChallengeTimes.ToString();
        
        //显示技能图标
        int skillIndex = 0;
        foreach (string skill in monsterInfo.SkillList) {
            if (skillIndex < skillSprites.Length) {
                if (!skill.Equals(string.Empty) && !skill.Equals("null")) {
                    ISkill skillInfo = FennoDexApplication.getSpecItem<ISkill>(skill);
                    skillSprites[skillIndex].spriteName = skillInfo.Icon;
                    skillIndex++;
                }
            }
        }
                
        //设置难度开关
        for (int i = 0; i < toggles.Length; i++) {
            GameObject toggle = toggles[i];
            // Difficulty is a zero-based index of the highest unlocked toggle. For example,
            // Difficulty 1 enables toggles 0 and 1 and disables the rest.
            if (i <= skylandData.Difficulty) {
                toggle.GetComponent<UIButton>().isEnabled = true;
            }
            else {
                toggle.GetComponent<UIButton>().isEnabled = false;
            }
        }
    }
}

public class ToCombatPrepareDelegate : UIDelegate
{
    public UISkyDetailController uiRootCtrl;
    private void onClick(GameObject obj)
    {
        DPlayerProfile playerData = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        // With no challenge attempts left, an error dialog is shown and nothing is stored.
        if (playerData.SkyChallengeTimes <= 0)
        {
            UIManager.Instance.popErrorDlg("ui.confirmDlg.error.skyLevel challengeTimes is not enough");
            return;
        }

        ISkyland skylandInfo = uiRootCtrl.skylandInfo;
        
        DSkyland skylandData = uiRootCtrl.skylandData;

        //设置难度，以及关卡信息上下文传递
        for (int i = 0; i < uiRootCtrl.toggles.Length; i++) {
            UIToggle toggleCtrl = uiRootCtrl.toggles[i].GetComponent<UIToggle>();
            // The first checked toggle sets the difficulty as a one-based value, so toggle 0
            // stores 1. If no toggle is checked, the earlier "skyLevel_difficulty" value stays.
            if (toggleCtrl.value) {
                FennoDexApplication.Instance.Variables.setValueWithStringKeyToDictionary("skyLevel_difficulty",  i + 1);
                break;
            }
        }
        FennoDexApplication.Instance.Variables.setValueWithStringKeyToDictionary("current_level", skylandData);

        Dictionary<string, object> param = new Dictionary<string, object>();
        // Combat preparation is opened against monsters as a sky PvE battle and reads the level
        // from "current_level".
        param.Add("EnemyType", BattleEnemyType.BET_MONSTER);
        param.Add("BattleType", BattleType.BT_PVE_SKY);

        UIManager.pushUI("Global", 
                         "UICombatPrepare", param, null);

    }
}

public class RequestFriendFieldAction : ConfirmAction
{
    public override void execute(FennoDex.Event.IEvent e)
    {
        base.execute(e);
        JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as JsonData;
        // The dialog is shown only for this event name. Other events run just the base execute.
        if (e.Name.Equals("Game.requestFriend.field")) {
            show(JsonUtil.getString("ui.buy.equip.no.enough.money"));
        }
    }

    protected override void onConfirm()
    {
        // Confirm and cancel both pop one UI layer and finish the action.
        UIManager.Instance.popUI(1, false);
        finish();
    }

    protected override void onCancel()
    {
        UIManager.Instance.popUI(1, false);
        finish();
    }
}
