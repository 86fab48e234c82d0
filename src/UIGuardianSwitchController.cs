/*
 * Runs the guardian switch screen. init maps every guardian record by RefId and adds a default
 * record for each spec the player lacks. It writes each guardian's name into the label slot for
 * its element, then turns on the toggle of the guild's current guardian. Toggle events go through
 * onChange, which finds the record by the toggle's name and calls setGuardianInfo. setGuardianInfo
 * fills the panel and shows one of three buttons: current, switch, or create with a diamond price.
 */
using com.model.thrift.game;
using FennoDex.Util;
using FennoDex.Application;
using UnityEngine;
using System;
using com.model.bean.game.spec;
using LitJson;
using System.Collections;
using FennoDex.UI;
using System.Collections.Generic;

public class UIGuardianSwitchController : UIController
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


    public UISprite[] skillIconArr;

    public UILabel level;

    public UILabel exp;

    public UISlider expBar;

    public GameObject curGuardianButton;

    public GameObject switchGuardianButton;

    public GameObject createGuardianButton;

    public UILabel guardianPrice;

    public UIToggle[] toggles;

    public UILabel[] nameArr1;

    public UILabel[] nameArr2;


    /// <summary>
    /// onChange ignores toggle events until init has built guardianMap.
    /// </summary>
    private bool isInited = false;

    private JsonData str;

    private DGuild guildData;

    /// <summary>
    /// Keyed by RefId, this map holds owned records plus the defaults made for specs that have no
    /// record.
    /// </summary>
    private Dictionary<string, DGuardian> guardianMap = new Dictionary<string, DGuardian>();

    public DGuardian choosenGuardian { get; private set; }

    public override void init(object param)
    {
        str = FennoDexApplication.Instance.Config["string"] as JsonData;
        guildData = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
        IList guardianList = FennoDexApplication.Instance.Variables["GuardianList"] as IList;
        foreach (DGuardian guardian in guardianList)
        {
            // Dictionary.Add throws ArgumentException if two records share a RefId.
            guardianMap.Add(guardian.RefId, guardian);
        }
        ICollection<string> specKeys = FennoDexApplication.getSpecKeys<IGuardian>();
        foreach (string specKey in specKeys)
        {
            if (!guardianMap.ContainsKey(specKey))
            {
                // An unowned guardian shows as level 1 and unevolved, with zeroed cultivation and
                // full HP.
                DGuardian guardian = new DGuardian();
                guardian.RefId = specKey;
                guardian.Level = 1;
                guardian.EvoLevel = 0;
                guardian.CommonCultivateProperty = new List<double>() { 0, 0, 0 };
                guardian.DiamondCultivateProperty = new List<double>() { 0, 0, 0 };
                guardian.CurHpPercent = 1;
                guardianMap.Add(specKey, guardian);
            }
            DGuardian guardianData = guardianMap[specKey];
            IGuardianEvolution guardianEvolutionSpec = FennoDexApplication.getSpecItem<IGuardianEvolution>(guardianData.EvoLevel + "");
            IGuardian guardianSpec = FennoDexApplication.getSpecItem<IGuardian>(specKey);
            string name = JsonUtil.getString("ui.guild." + specKey + ".name" + guardianEvolutionSpec.EvolutionStage);
            // The element acts as a 1-based slot, so Element 1 fills index 0 of both name arrays.
            nameArr1[guardianSpec.Element - 1].text = name;
            nameArr2[guardianSpec.Element - 1].text = name;
        }
        // The current guardian's element picks the toggle to turn on.
        IGuardian guardian1 = FennoDexApplication.getSpecItem<IGuardian>(guildData.CurGuardianRefId);
        toggles[guardian1.Element - 1].value = true;
        isInited = true;
    }

    void setGuardianInfo(DGuardian guardianData)
    {
        if (guardianData == null)
        {
            return;
        }
        choosenGuardian = guardianData;
        IGuardian guardianSpec = FennoDexApplication.getSpecItem<IGuardian>(guardianData.RefId);
        IGuardianEvolution guardianEvolutionSpec = FennoDexApplication.getSpecItem<IGuardianEvolution>(guardianData.EvoLevel + "");
        IGuardianExp curGuardianData = FennoDexApplication.getSpecItem<IGuardianExp>(guardianData.EvoLevel + "_" + guardianData.Level);
        string prefix = JsonUtil.getString("ui.guild.form" + guardianEvolutionSpec.EvolutionStage);
        string name = JsonUtil.getString("ui.guild." + guardianSpec.Id + ".name" + guardianEvolutionSpec.EvolutionStage);
        guardianName.text = "(" + prefix + ")" + name + " +" + guardianData.EvoLevel;
        int[] property = LuaUtil.guardianProperty(guardianData, guildData);
        power.text = property[0] + "";
        defend.text = property[1] + "";
        int maxHP = property[2];
        // The cast truncates: 0.999 of 150 max HP shows "149/150".
        hp.text = "[ffe7c3]" + (int)(guardianData.CurHpPercent * maxHP) + "[ffbf35]/" + maxHP;
        elementIcon.spriteName = "ui-icon-buff-" + guardianSpec.Element;
        if (anchor.childCount != 0)
        {
            DestroyImmediate(anchor.GetChild(0).gameObject);
        }
        GameObject obj = Instantiate(guardianPrefab) as GameObject;
        LuaUtil.initGameObject(obj, anchor, guardianData.RefId);
        obj.transform.localScale *= (1.0f - ((guardianEvolutionSpec.EvolutionStage - 1) * 0.1f));
        UIGuardianController guardian = obj.GetComponent<UIGuardianController>();
        guardian.setData(guardianData);
        guardian.refCameraTrans = viewCameraTrans;
        guardian.setBaseAnimation("idle");

        for (int i = 0; i < guardianSpec.SkillList.Length; i++)
        {
            UISprite icon = skillIconArr[i];
            int realStage = (guardianData.EvoLevel == 0) ? 0 : guardianEvolutionSpec.EvolutionStage;
            if (realStage >= i)
            {
                string skillRefId = guardianSpec.SkillList[i];
                ISkill skillSpec = FennoDexApplication.getSpecItem<ISkill>(skillRefId);
                if (skillSpec == null)
                {
                    continue;
                }
                icon.gameObject.SetActive(true);
                icon.spriteName = skillSpec.Icon;
                UITipsController.attachTip(icon.gameObject, skillRefId, TipOrientation.TO_RT);
            }
            else
            {
                icon.gameObject.SetActive(false);
            }
        }

        level.text = guardianData.Level + "";
        int preTotalExp = curGuardianData.TotalExp - curGuardianData.CurExp;
        exp.text = (guardianData.Exp - preTotalExp) + "/" + curGuardianData.CurExp;
        expBar.value = ((float)(guardianData.Exp - preTotalExp) / (float)curGuardianData.CurExp);

        // The current guardian shows only the current button. A guardian the guild holds shows the
        // switch button; any other shows the create button and a price.
        if (guardianData.RefId.Equals(guildData.CurGuardianRefId))
        {
            curGuardianButton.SetActive(true);
            switchGuardianButton.SetActive(false);
            createGuardianButton.SetActive(false);
        }
        else if (guildData.GuardianList.ContainsKey(guardianData.RefId))
        {
            curGuardianButton.SetActive(false);
            switchGuardianButton.SetActive(true);
            createGuardianButton.SetActive(false);
        }
        else
        {
            curGuardianButton.SetActive(false);
            switchGuardianButton.SetActive(false);
            createGuardianButton.SetActive(true);
            IGuild guildSpec = FennoDexApplication.getSpecItem<IGuild>("1");
            // The price is indexed by how many guardians the guild already holds, so holding 2
            // reads GuardianDiamond[2] from guild spec "1".
            int diamond = guildSpec.GuardianDiamond[guildData.GuardianList.Count];
            guardianPrice.text = diamond.ToString();
        }

        // The tech key is "EvoLevel_Element", and lines are numbered only for non-zero bonuses
        // with no values filled in. For example, only WarriorHp and PriestCure set gives two
        // lines, "1." and "2.".
        IGuardianTech techSpec = FennoDexApplication.getSpecItem<IGuardianTech>(guardianData.EvoLevel + "_" + guardianSpec.Element);
        string str2 = string.Empty;
        int count = 0;
        string elementDesc = JsonUtil.getString("ui.element." + guardianSpec.Element);
        if (techSpec.HeroProperty != 0)
        {
            str2 += (++count) + "." + JsonUtil.getString("ui.guild.guardiantech2", elementDesc) + "\n";
        }
        if (techSpec.BuildingUpTime != 0)
        {
            str2 += (++count) + "." + JsonUtil.getString("ui.guild.guardiantech4", elementDesc) + "\n";
        }
        if (techSpec.MonsterHp != 0)
        {
            str2 += (++count) + "." + JsonUtil.getString("ui.guild.guardiantech1") + "\n";
        }
        if (techSpec.MonsterPower != 0)
        {
            str2 += (++count) + "." + JsonUtil.getString("ui.guild.guardiantech5") + "\n";
        }
        if (techSpec.WarriorHp != 0)
        {
            str2 += (++count) + "." + JsonUtil.getString("ui.guild.guardiantech6") + "\n";
        }
        if (techSpec.MonsterDefend != 0)
        {
            str2 += (++count) + "." + JsonUtil.getString("ui.guild.guardiantech7") + "\n";
        }
        if (techSpec.PriestCure != 0)
        {
            str2 += (++count) + "." + JsonUtil.getString("ui.guild.guardiantech8") + "\n";
        }
        guardianTech.text = str2.TrimEnd('\n');
    }

    public void onChange(GameObject obj)
    {
        if (!isInited)
        {
            return;
        }
        UIToggle toggle = obj.GetComponent<UIToggle>();
        if (toggle != null && toggle.value)
        {
            // A toggle object named "3" maps to "guardian-3". If the name has no entry in
            // guardianMap, the indexer throws KeyNotFoundException.
            string key = "guardian-" + obj.name;
            choosenGuardian = guardianMap[key];
            setGuardianInfo(choosenGuardian);
        }
    }
}
