/*
 * Shows the guild's current guardian. init fills the panel once and sets isInited, and every later
 * OnEnable refills it so that changed data shows on re-display. setGuardianInfo reads the global
 * DGuild, GuardianList and DGuildMember variables and looks up the guardian's specs. It then
 * rebuilds the name, stats, model, skill icons, exp bar, evolution stars, bonus text, red markers
 * and satiation award.
 */
using com.model.thrift.game;
using FennoDex.Util;
using FennoDex.Application;
using UnityEngine;
using com.model.bean.game.spec;
using FennoDex.UI;
using LitJson;
using System.Collections;
using System.Collections.Generic;

public class UIGuardianInfoController : UIController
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

    public Transform evoBar;

    public GameObject trainRedFlag;

    public GameObject culRedFlag;

    public GameObject evoRedFlag;

    public UISlider satiationSlider;

    public UILabel satiationLabel;

    public GameObject satiationAward;

    /// <summary>
    /// OnEnable can run before init; this flag makes it skip the refresh until init has filled the
    /// panel once.
    /// </summary>
    private bool isInited = false;

    private void OnEnable()
    {
        if (!isInited)
        {
            return;
        }
        setGuardianInfo();
    }

    public override void init(object param)
    {
        setGuardianInfo();
        isInited = true;
    }

    void setGuardianInfo()
    {
		DGuild guildData = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
        IList guardianList = FennoDexApplication.Instance.Variables["GuardianList"] as IList;

		// The guild's GuardianList is indexed by the current guardian ref id, and the value it
		// returns is matched against Id_I in the global list to find the guardian record.
		string guardianRefId = guildData.GuardianList[guildData.CurGuardianRefId];
        DGuardian guardianData = LuaUtil.getValueWithIdFromList(guardianList, "Id_I", guardianRefId) as DGuardian;
        IGuardian guardianSpec = FennoDexApplication.getSpecItem<IGuardian>(guardianData.RefId);
		IGuardianEvolution guardianEvolutionSpec = FennoDexApplication.getSpecItem<IGuardianEvolution>(guardianData.EvoLevel.ToString());
		// The exp spec key joins evolution level and level, so EvoLevel 2 at Level 5 reads "2_5".
		IGuardianExp curGuardianData = FennoDexApplication.getSpecItem<IGuardianExp>(guardianData.EvoLevel + "_" + guardianData.Level);
		JsonData str = FennoDexApplication.Instance.Config["string"] as JsonData;

		string prefix = JsonUtil.getString("ui.guild.form" + guardianEvolutionSpec.EvolutionStage);
		string name = JsonUtil.getString("ui.guild." + guardianSpec.Id + ".name" + guardianEvolutionSpec.EvolutionStage);
        guardianName.text = "(" + prefix + ")" + name + " +" + guardianData.EvoLevel;
		int[] property = LuaUtil.guardianProperty(guardianData, guildData);
		power.text = property[0] + "";
		defend.text = property[1] + "";
		int maxHP = property[2];
		// CeilToInt rounds current HP up. For example, 0.333 of 100 max HP shows "34/100"; the
		// bracketed hex codes colour the two halves.
		hp.text = "[ffe7c3]" + Mathf.CeilToInt((float)guardianData.CurHpPercent * maxHP) + "[ffbf35]/" + maxHP;
		elementIcon.spriteName = "ui-icon-buff-" + guardianSpec.Element;

		// Any previous model is destroyed at once rather than at frame end, so the anchor holds
		// only the new one.
		if (anchor.childCount != 0)
		{
			DestroyImmediate(anchor.GetChild(0).gameObject);
		}
		GameObject obj = Instantiate(guardianPrefab) as GameObject;
		LuaUtil.initGameObject(obj, anchor, guardianData.RefId);
        // Each evolution stage past the first shrinks the model by 10%: stage 1 keeps scale 1.0,
        // and stage 3 gives 0.8.
        obj.transform.localScale *= (1.0f - ((guardianEvolutionSpec.EvolutionStage - 1) * 0.1f));
		UIGuardianController guardian = obj.GetComponent<UIGuardianController>();
		guardian.setData(guardianData);
		guardian.refCameraTrans = viewCameraTrans;
        guardian.setBaseAnimation("idle");

        // skillIconArr needs at least as many entries as SkillList.
        for (int i = 0; i < guardianSpec.SkillList.Length; i++)
        {
            UISprite icon = skillIconArr[i];
            // An unevolved guardian counts as stage 0. Slot i shows when the stage is at least i,
            // so slot 0 is always eligible and stage 2 shows slots 0 to 2.
            int realStage = (guardianData.EvoLevel == 0) ? 0 : guardianEvolutionSpec.EvolutionStage;
            if (realStage >= i)
            {
                string skillRefId = guardianSpec.SkillList[i];
                ISkill skillSpec = FennoDexApplication.getSpecItem<ISkill>(skillRefId);
                if (skillSpec == null)
                {
                    // A skill id with no spec leaves its icon as it was.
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
        // preTotalExp is the total exp at the start of the current level. For example, with
        // TotalExp 500, CurExp 200 and Exp 380, preTotalExp is 300, the label reads "80/200" and
        // the bar is 0.4.
        int preTotalExp = curGuardianData.TotalExp - curGuardianData.CurExp;
        exp.text = (guardianData.Exp - preTotalExp) + "/" + curGuardianData.CurExp;
        expBar.value = ((float)(guardianData.Exp - preTotalExp) / (float)curGuardianData.CurExp);


        // evoBar must have children named "1" to "9". EvoLevel 4 lights stars 1 to 4 and hides 5
        // to 9.
        for (int index = 1; index <= 9; index++)
        {
            GameObject star = evoBar.FindChild(index.ToString()).gameObject;
            if (index <= guardianData.EvoLevel)
            {
                star.SetActive(true);
            }
            else
            {
                star.SetActive(false);
            }
        }

        // This key uses the actual evolution level, e.g. "3_2". Unlike the plain bonus lists, each
        // line passes its value into the string. BuildingUpTime, MonsterHp, MonsterPower and
        // MonsterDefend are passed negated; the others are passed as stored.
        IGuardianTech techSpec = FennoDexApplication.getSpecItem<IGuardianTech>(guardianData.EvoLevel + "_" + guardianSpec.Element);
        string str2 = string.Empty;
        int count = 0;
        string elementDesc = JsonUtil.getString("ui.element." + guardianSpec.Element);
        if (techSpec.HeroProperty != 0)
        {
            str2 += (++count) + "." + JsonUtil.getString("ui.guild.guardiantechnology2", elementDesc, techSpec.HeroProperty) + "\n";
        }
        if (techSpec.BuildingUpTime != 0)
        {
            str2 += (++count) + "." + JsonUtil.getString("ui.guild.guardiantechnology4", elementDesc, -techSpec.BuildingUpTime) + "\n";
        }
        if (techSpec.MonsterHp != 0)
        {
            str2 += (++count) + "." + JsonUtil.getString("ui.guild.guardiantechnology1", -techSpec.MonsterHp) + "\n";
        }
        if (techSpec.MonsterPower != 0)
        {
            str2 += (++count) + "." + JsonUtil.getString("ui.guild.guardiantechnology5", -techSpec.MonsterPower) + "\n";
        }
        if (techSpec.WarriorHp != 0)
        {
            str2 += (++count) + "." + JsonUtil.getString("ui.guild.guardiantechnology6", techSpec.WarriorHp) + "\n";
        }
        if (techSpec.MonsterDefend != 0)
        {
            str2 += (++count) + "." + JsonUtil.getString("ui.guild.guardiantechnology7", -techSpec.MonsterDefend) + "\n";
        }
        if (techSpec.PriestCure != 0)
        {
            str2 += (++count) + "." + JsonUtil.getString("ui.guild.guardiantechnology8", techSpec.PriestCure) + "\n";
        }
        guardianTech.text = str2.TrimEnd('\n');

        DGuildMember memberData = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;

        // Each marker shows when LuaUtil.getFlag returns 0 for its position in memberData.RedFlag.
        trainRedFlag.SetActive(LuaUtil.getFlag(6, memberData.RedFlag) == 0);
        culRedFlag.SetActive(LuaUtil.getFlag(4, memberData.RedFlag) == 0);
        evoRedFlag.SetActive(K0Util.canEvoGuardian());
        // This is the fill ratio against the evolution's satiation cap; 30 of 60 gives 0.5.
        satiationSlider.value = (float)guardianData.Satiation / (float)guardianEvolutionSpec.Satiation;
        satiationLabel.text = JsonUtil.getString("ui.guild.guardian.satiation") + guardianData.Satiation + "/" +
            guardianEvolutionSpec.Satiation;

        DGuildMember dGuildMember = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
        // The award shows only when satiation has reached the cap and getFlag returns 0 for the
        // guardian's element in GuardianAwardStatus.
        if (guardianData.Satiation >= guardianEvolutionSpec.Satiation &&
            LuaUtil.getFlag(guardianSpec.Element, dGuildMember.GuardianAwardStatus) == 0)
        {
            satiationAward.SetActive(true);
        }
        else
        {
            satiationAward.SetActive(false);
        }
    }

}
