/*
 * Shows a guild's guardians so one can be chosen for battle. init takes the point from its
 * parameter, reads the guild and the stored guardian list, fills a map keyed by RefId, labels and
 * enables one toggle per guardian element, and turns on the current guardian's toggle. onChange,
 * wired to those toggles, looks up "guardian-" plus the toggle's name and calls setGuardianInfo.
 * setGuardianInfo stores the guardian as choosenGuardian and redraws its name, stats, model,
 * skills, price, experience, buttons and tech text. ResurgenceGuardianDelegate reads
 * choosenGuardian and calls setGuardianInfo again with the revived guardian.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Delegate;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Network.Http;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
public class UIGuardianChosseBattleController : UIController
{
    public UILabel guardianName;
    public UILabel power;
    public UILabel defend;
    public UILabel hp;

    public UILabel guardianTech;
    public UISprite elementIcon;

    public Transform viewCameraTrans;
    public Transform anchor;
    public GameObject guardianPrefab;

    //守护之灵
    public UISprite[] skillIconArr;
    public UILabel level;
    public UILabel exp;
    public UISlider expBar;
    public GameObject curGuardianButton;
    public GameObject switchGuardianButton;
    public GameObject createGuardianButton;
    public UIButton resurgenceButton;

    public UILabel guardianPrice;
    public UILabel resurgencePrice;

    /// <summary>
    /// Indexed by guardian element minus one, like nameArr1 and nameArr2, so each element must lie
    /// between 1 and the array length.
    /// </summary>
    public UIToggle[] toggles;
    public UILabel[] nameArr1;
    public UILabel[] nameArr2;

    private com.model.thrift.game.DGuild guildData;
    /// <summary>
    /// Set only as the last step of init; until then onChange returns at once, including any call
    /// raised by setting the current guardian's toggle.
    /// </summary>
    private bool isInited;

    public com.model.thrift.game.DGuildBattleStrongPoint dpoint;

    /// <summary>
    /// 脚本json对象
    /// </summary>
    private JsonData str;

    /// <summary>
    /// Keyed by RefId; onChange only finds entries whose RefId equals "guardian-" plus a toggle's
    /// object name. A duplicate RefId in the list makes Add throw.
    /// </summary>
    private Dictionary<string, DGuardian> guardianMap = new Dictionary<string, DGuardian>();

    /// <summary>
    /// 进行中确定使用的守卫之灵
    /// </summary>
    public DGuardian choosenGuardian
    {
        get;
        private set;
    }

    public override void init(object param)
    {
        dpoint = param as com.model.thrift.game.DGuildBattleStrongPoint;
        str = FennoDexApplication.Instance.Config["string"] as JsonData;
        guildData = (FennoDexApplication.Instance.Variables["DGuild"] as com.model.thrift.game.DGuild);
        System.Collections.IList guardianCollection = FennoDexApplication.Instance.Variables["GuardianList"] as System.Collections.IList;
        Dictionary<string, object>.KeyCollection keys = FennoDexApplication.getSpecKeys<IGuardian>();

        // All toggles are hidden first, so only the elements present in the guardian list end up
        // visible.
        for (int i = 0; i < toggles.Length; i++)
        {
            toggles[i].gameObject.SetActive(false);
        }

        foreach (DGuardian dGuard in guardianCollection)
        {
            guardianMap.Add(dGuard.RefId, dGuard);
            string key = dGuard.RefId;
            DGuardian dg = guardianMap[key];
            IGuardianEvolution dGuardianEvolution = FennoDexApplication.getSpecItem<IGuardianEvolution>(dg.EvoLevel.ToString());
            IGuardian guardian = FennoDexApplication.getSpecItem<IGuardian>(key);
            // The name key joins the RefId with the evolution stage, so a guardian at stage 2
            // reads the key ending in ".name2".
            string guardianName = JsonUtil.getString("ui.guild." + key + ".name" + dGuardianEvolution.EvolutionStage);

            this.nameArr1[guardian.Element - 1].text = guardianName;
            this.nameArr2[guardian.Element - 1].text = guardianName;

            this.toggles[guardian.Element - 1].gameObject.SetActive(true);
        }

        // The guild's current guardian spec must exist, and its element must fall within the
        // toggle range.
        var curGuardian = FennoDexApplication.getSpecItem<IGuardian>(guildData.CurGuardianRefId);
        this.toggles[curGuardian.Element - 1].value = true;
        isInited = true;
    }

    /// <summary>
    /// 设置属性
    /// </summary>
    /// <param name="guardianData"></param>
    public void setGuardianInfo(DGuardian guardianData)
    {
        // A null guardian leaves choosenGuardian and the whole display unchanged.
        if (guardianData == null) { return; }

        this.choosenGuardian = guardianData;

        IGuardian cguardian = FennoDexApplication.getSpecItem<IGuardian>(guardianData.RefId);

        IGuardianEvolution iEvolution = FennoDexApplication.getSpecItem<IGuardianEvolution>(guardianData.EvoLevel.ToString());
        // The experience spec key joins EvoLevel and Level with an underscore; for example
        // EvoLevel 2 and Level 5 give "2_5".
        IGuardianExp iExp = FennoDexApplication.getSpecItem<IGuardianExp>(guardianData.EvoLevel + "_" + guardianData.Level);

        string formStr = JsonUtil.getString("ui.guild.form" + iEvolution.EvolutionStage);
        string guardianNameStr = JsonUtil.getString("ui.guild." + cguardian.Id + ".name" + iEvolution.EvolutionStage);

        // Example: form text F, name N and EvoLevel 3 render as "(F)N +3".
        guardianName.text = "(" + formStr + ")" + guardianNameStr + " +" + guardianData.EvoLevel;

        // The array is read as power, defense and maximum HP at indexes 0, 1 and 2.
        int[] primaryValues = LuaUtil.guardianProperty(guardianData, guildData);

        power.text = primaryValues[0] + string.Empty;
        defend.text = primaryValues[1] + string.Empty;

        int maxHp = primaryValues[2];
        // CurHpPercent is treated as a fraction: 0.5 with a maximum of 1000 shows 500/1000, with
        // each part preceded by an NGUI colour code.
        hp.text = "[ffe7c3]" + (int)(guardianData.CurHpPercent * maxHp) + "[ffbf35]/" + maxHp;
        elementIcon.spriteName = "ui-icon-buff-" + cguardian.Element;

        #region 使用的模型
        if (anchor.childCount != 0)
        {
            // DestroyImmediate removes the old model at once, so the anchor holds only the new
            // model placed by initGameObject.
            GameObject.DestroyImmediate(anchor.GetChild(0).gameObject);
        }

        GameObject guardianObj = GameObject.Instantiate(guardianPrefab) as GameObject;

        LuaUtil.initGameObject(guardianObj, anchor, guardianData.RefId);
        // Each stage after the first shrinks the model by a tenth: stage 1 keeps 1.0 and stage 3
        // gives 0.8.
        guardianObj.transform.localScale *= (1 - (iEvolution.EvolutionStage - 1) * 0.1f);

        UIGuardianController guardianController = guardianObj.GetComponent<UIGuardianController>();
        guardianController.setData(guardianData);
        guardianController.refCameraTrans = viewCameraTrans;
        guardianController.setBaseAnimation("idle", 1);
        #endregion

        #region 守护之灵技能
        // skillIconArr must hold at least as many icons as the spec's SkillList.
        for (int i = 0; i < cguardian.SkillList.Length; i++)
        {
            UISprite skillIcon = skillIconArr[i];

            //如果是幼年策划给的0 幼年技能配置在了0
            var evolveStage = guardianData.EvoLevel == 0 ? 0 : iEvolution.EvolutionStage;
            // Skill i is shown when the stage is at least i, so EvoLevel 0 shows only skill 0 and
            // stage 2 shows skills 0 to 2. A missing skill spec leaves that icon as it was.
            if (evolveStage >= i)
            {
                string skillRef = cguardian.SkillList[i];
                var skill = FennoDexApplication.getSpecItem<ISkill>(skillRef);

                if (skill != null)
                {
                    skillIcon.gameObject.SetActive(true);
                    skillIcon.spriteName = skill.Icon;
                    UITipsController.attachTip(skillIcon.gameObject, skillRef, TipOrientation.TO_RT);
                }
            }
            else
            {
                skillIcon.gameObject.SetActive(false);
            }
        }
        #endregion

        //复活价格
        float protectsecond = LuaUtil.getIconstValue("55");
        // The price is the configured base plus 100 per guild resurrection, capped at 999. For
        // example, base 200 with 3 resurrections gives 500, and with 9 gives 999.
        long guardianResurgencePrice = (long)(protectsecond + guildData.ResurgenceNum * 100);
        guardianResurgencePrice = guardianResurgencePrice > 999 ? 999 : guardianResurgencePrice;

        level.text = guardianData.Level + string.Empty;
        // Exp is a running total, so removing TotalExp minus CurExp leaves progress within the
        // level. Example: TotalExp 1000, CurExp 300 and Exp 850 show 150/300 with a bar of 0.5.
        int subtractExp = iExp.TotalExp - iExp.CurExp;
        exp.text = (guardianData.Exp - subtractExp) + "/" + iExp.CurExp;
        expBar.value = (float)(guardianData.Exp - subtractExp) / iExp.CurExp;
        resurgencePrice.text = guardianResurgencePrice + string.Empty;

        // All buttons are reset before the state checks, so each branch only changes what differs
        // from this default.
        curGuardianButton.SetActive(false);
        switchGuardianButton.SetActive(true);
        createGuardianButton.SetActive(false);
        resurgenceButton.gameObject.SetActive(false);
        UILabel btnLabel = switchGuardianButton.transform.GetChild(0).GetComponent<UILabel>();
        // A guardian with no guild battle HP loses its model and shows the revive button in place
        // of the switch button.
        if (guardianData.CurGuildBattleHpPercent <= 0)
        {
            if (anchor.childCount != 0)
            {
                GameObject.DestroyImmediate(anchor.GetChild(0).gameObject);
            }
            resurgenceButton.gameObject.SetActive(true);
            switchGuardianButton.SetActive(false);
        }
        else if (guardianData.OccuptyState == 1)
        {
            btnLabel.text = JsonUtil.getString("ui.guardian.Occuptying");
            switchGuardianButton.GetComponent<UIButton>().isEnabled = false;
        }
        else if(guardianData.OccuptyState == 0)
        {
            switchGuardianButton.GetComponent<UIButton>().isEnabled = true;
            btnLabel.text = JsonUtil.getString("ui.guild.guardian.confirm");
        }

        //守护之灵属性
        IGuardianTech guardianTech = FennoDexApplication.getSpecItem<IGuardianTech>(guardianData.EvoLevel + "_" + cguardian.Element);
        string descStr = string.Empty;
        // order counts only the lines actually added, so the numbering stays 1, 2, 3 whichever
        // fields are zero.
        int order = 0;
        string attr = JsonUtil.getString("ui.element." + cguardian.Element);
        if (guardianTech.HeroProperty != 0)
        {
            descStr += (++order) + "." + JsonUtil.getString("ui.guild.guardiantech2", attr) + "\n";
        }
        if (guardianTech.BuildingUpTime != 0)
        {
            descStr += (++order) + "." + JsonUtil.getString("ui.guild.guardiantech4", attr) + "\n";
        }
        if (guardianTech.MonsterHp != 0)
        {
            descStr += (++order) + "." + JsonUtil.getString("ui.guild.guardiantech1") + "\n";
        }
        if (guardianTech.MonsterPower != 0)
        {
            descStr += (++order) + "." + JsonUtil.getString("ui.guild.guardiantech5") + "\n";
        }
        if (guardianTech.WarriorHp != 0)
        {
            descStr += (++order) + "." + JsonUtil.getString("ui.guild.guardiantech6") + "\n";
        }
        if (guardianTech.MonsterDefend != 0)
        {
            descStr += (++order) + "." + JsonUtil.getString("ui.guild.guardiantech7") + "\n";
        }
        if (guardianTech.PriestCure != 0)
        {
            descStr += (++order) + "." + JsonUtil.getString("ui.guild.guardiantech8") + "\n";
        }

        // The last line's newline is trimmed; when every field is zero the text ends up empty.
        this.guardianTech.text = descStr.TrimEnd('\n');
    }

    // 切换模型
    public void onChange(GameObject obj)
    {
        if (!isInited) { return; }

        UIToggle btnToggle = obj.GetComponent<UIToggle>();
        // The lookup key is "guardian-" plus the toggle's object name, so toggles must be named to
        // match the guardian RefIds.
        string key = "guardian-" + obj.name;

        // Only a toggle switching on with a known key changes the guardian; a toggle switching off
        // is ignored.
        if (btnToggle != null && btnToggle.value && guardianMap.ContainsKey(key))
        {
            choosenGuardian = guardianMap[key];
            this.setGuardianInfo(choosenGuardian);
        }
    }
}
