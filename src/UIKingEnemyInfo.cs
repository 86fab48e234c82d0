/*
 * Shows the detail panel for one rival king. init takes a UIKingEnemy item, keeps its DKingdom,
 * and looks up the kingdom spec by the rival's image id. It fills in the competition buttons,
 * fight force, four battle properties, level and name, VIP digits, a king model and skill icons,
 * then stores the rival as "EnemyKingdom". Re-enabling the panel rebuilds the king model once init
 * has run. Disabling it turns the rival list effects back on.
 */
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Resource;
using FennoDex.UI;
using FennoDex.Util;
using System;
using System.Collections.Generic;
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIKingEnemyInfo : UIController
{

    public UILabel rank;
    public UILabel fighting;
    public UILabel name;
    public UILabel[] kingBattleProperty;
    public UIButton[] KingCompetitionButton;
    public UIButton addFriendButon;
    public GameObject kingPrefab;
    public UnityEngine.Object skillItem;
    public Transform kingAnchor;
    public Transform cameraTrans;
    public Transform vipTrans;
    public Transform skillAnchor;
    /// <summary>
    /// Set at the end of info; OnEnable rebuilds the model only after this is true, so an enable
    /// before init creates no model.
    /// </summary>
    private bool inited;


    public DKingdom enemy { get; set; }
    public IKingdom kingSpec { get; set; }
    public UIKingEnemy enemyItemCtrl { get; set; }

    void OnEnable()
    {
        initBackground();
        if (inited)
        {
            refreshHero();
        }
    }


    public override void init(object param)
    {
        enemyItemCtrl = param as UIKingEnemy;
        enemy = enemyItemCtrl.enemy;
        // The spec key is "kingdom-" followed by the image id; for example, image 3 gives
        // "kingdom-3".
        kingSpec = FennoDexApplication.getSpecItem<IKingdom>("kingdom-" + enemy.KingdomImage);
        info();
    }

    private void info()
    {
        DKingdom myKingdom = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
        // A nonzero competition time shows the second button in place of the first and pushes
        // "Game.UpdateKingTime" on this object; KingFightTimingAction swaps the same two buttons
        // back when its countdown ends.
        if (myKingdom.KingCompetitionTime != 0)
        {

            KingCompetitionButton[1].gameObject.SetActive(true);
            KingCompetitionButton[0].gameObject.SetActive(false);
            GameEvent updateTime = LuaUtil.createGameEvent("Game.UpdateKingTime");
            EventManager.Instance.pushEvent(updateTime, gameObject);
        }

        fighting.text = enemy.KingFighting.ToString();

        // Exactly four properties are shown, so both arrays need at least four entries; "F0"
        // rounds each to a whole number, so 12.6 shows as 13.
        for (int i = 0; i < 4; i++)
        {
            kingBattleProperty[i].text = enemy.KingBattleProperty[i].ToString("F0");
        }
        name.text = "LV." + enemy.Level.ToString() + " " + enemy.Name;
        vipInfo();
        createKing();
        initSkill();
        LuaUtil.setValueWithStringKeyToDictionary(
        FennoDexApplication.Instance.Variables, "EnemyKingdom", enemy);

        inited = true;
    }

    private void refreshHero()
    {
        // Only the first child is destroyed before a new king is created, so the anchor is
        // expected to hold at most one model.
        if (kingAnchor.childCount != 0)
        {
            DestroyImmediate(kingAnchor.GetChild(0).gameObject);
            createKing();
        }
        else
        {
            createKing();
        }
    }

    private void vipInfo()
    {
        Dictionary<string, int> enemyVip = FennoDexApplication.Instance.Variables["RandEnemyVips"] as Dictionary<string, int>;
        // The VIP level is looked up by the rival's id in "RandEnemyVips" and must be present
        // there.
        int tempVip = enemyVip[enemy.Id_I];
        // Two digits are split across two sprites: VIP 12 uses "vipshuzi-1" and "vipshuzi-2",
        // while a single digit such as 7 uses only the first sprite.
        if (tempVip >= 10)
        {
            vipTrans.FindChild("2").gameObject.SetActive(true);
            vipTrans.FindChild("1").GetComponent<UISprite>().spriteName = "vipshuzi-" + tempVip.ToString().Substring(0, 1);
            vipTrans.FindChild("2").GetComponent<UISprite>().spriteName = "vipshuzi-" + tempVip.ToString().Substring(1, 1);
        }
        else
        {
            // The second digit is hidden here; a later two-digit rival shows it again.
            vipTrans.FindChild("2").gameObject.SetActive(false);
            vipTrans.FindChild("1").GetComponent<UISprite>().spriteName = "vipshuzi-" + tempVip.ToString();
        }

    }

    private void createKing()
    {
        GameObject king = Instantiate(kingPrefab) as GameObject;
        king.initGameObject(kingAnchor);

        //设置王者数据
        UIKingdomController ctrl = king.GetComponent<UIKingdomController>();
        ctrl.setData(enemy);
        ctrl.refCameraTrans = cameraTrans;

        ctrl.turnRight();
        ctrl.setBaseAnimation("idle", 1f);
    }

    private void initSkill()
    {
        string[] skillArray = kingSpec.SkillIdList;
        if (skillArray == null)
        {
            return;
        }
        skillArray = (string[])skillArray.Clone();

        // The first two spec skills are kept and the rest are replaced by the rival's skills;
        // SkillList needs at least Length - 2 entries. This writes into a copy of the spec's array.
        for (int i = 0; i < skillArray.Length - 2; i++)
        {
            skillArray[i + 2] = enemy.SkillList[i];
        }
        // Icons are created on the first fill and reused afterwards; on reuse, only as many icons
        // as already exist are updated, so a longer skill list adds none.
        if (skillAnchor.childCount == 0)
        {
            for (int i = 0; i < skillArray.Length; i++)
            {
                GameObject skillObject = Instantiate(skillItem) as GameObject;
                skillObject.initGameObject(skillAnchor);
                UIKingDetailSkillIconController ctrl = skillObject.GetComponent<UIKingDetailSkillIconController>();

                ISkill skillSpec = FennoDexApplication.getSpecItem<ISkill>(skillArray[i]);

                ctrl.setInfo(skillSpec);
            }
        }
        else
        {
            for (int i = 0; i < skillArray.Length && i < skillAnchor.childCount; i++)
            {
                GameObject skillObject = skillAnchor.GetChild(i).gameObject;
                UIKingDetailSkillIconController ctrl = skillObject.GetComponent<UIKingDetailSkillIconController>();

                ISkill skillSpec = FennoDexApplication.getSpecItem<ISkill>(skillArray[i]);

                ctrl.setInfo(skillSpec);
            }
        }

    }



    void OnDisable()
    {
        // If the king scene UI doesn't exist yet, Instance loads and creates it here.
        UIKingSceneController.Instance.uiKingSceneItemState(true);
    }
}
