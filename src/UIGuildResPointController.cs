/*
 * Fills the detail view of one guild battle strong point. init takes a DGuildBattleStrongPoint,
 * looks up its spec by RefId and writes two tips built from constants. It then runs four steps in
 * a fixed order: judgePointType shows the point-type marker, judgeGuardType shows the NPC, hero or
 * guardian panel according to PointState, createTime attaches the countdown, and createAward lists
 * the spec's occupation rewards. dpoint and pointSpec are set first in init and every later step
 * reads them.
 */
using UnityEngine;
using System.Collections.Generic;

using FennoDex.Application;
using FennoDex.UI;
using LitJson;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class UIGuildResPointController : UIController {
	
	#region public  property
	public UITexture[] iconArr;
	public GameObject battleG;
	public GameObject skill;
	public GameObject timeG;
    public GameObject[] typeArr;
    public GameObject[] guardArr;//0-玩家 1-npc
	public Object awardItemO = null;
    public Transform awardTrans;
    public Transform cameraTrans;
	public Transform timeAnchor;

	public UILabel kingName;
	public UILabel guildName;
	public UILabel[] tips;
	public UISprite elementAttribute; // 属性
	public UISprite[] skillIcon;
    // npc守卫
	public Object npcnObj;
    public Transform npcTrans;
    public UILabel[] npcBattleProperty;
    // 玩家守卫
	public Object guardianObj;
    public Transform guardianTrans;
    public UILabel guardianName;
    public UILabel[] guardianBattleProperty;
	
	// 玩家守卫英雄
	public Object heroObj;
    public Transform[] heroTrans;
	public UITexture texture;
	
	/// <summary>
	/// Set by init from its param; a param of another type leaves it null, and the spec lookup that
	/// follows dereferences it.
	/// </summary>
	public DGuildBattleStrongPoint dpoint { get; set; }
	
	#endregion
	
	#region private property
	private JsonData str = null;
	private IGuildBattleStrongPoint pointSpec = null;
	/// <summary>
	/// Set by judgePointType to the branch it took.
	/// </summary>
	private int curType = (int)pointType.POINT_RES;
	/// <summary>
	/// Localization keys for the stat labels, indexed in step with the property label arrays: the
	/// first two entries label stats, and the last one labels HP.
	/// </summary>
	private string[] namestr = new string[]{"ui.common.str", "ui.common.def", "ui.common.hp" };
	
	public enum pointType 
	{
		POINT_RES = 1,
		POINT_INTEGRAL = 2,
	}
	
	public enum guardType
	{
		GUARD_NPC = 1,
		GUARD_HERO = 2,
		GUARD_GUARDIAN = 3,
	}
	#endregion
	void Start () {
	}
		
	#region implemented abstract members of UIController
	
	public override void init (object param)
	{
		dpoint = param as DGuildBattleStrongPoint;
		str = FennoDexApplication.Instance.Config["string"] as JsonData;
		pointSpec = FennoDexApplication.getSpecItem<IGuildBattleStrongPoint>(dpoint.RefId);
        // Constants 50 and 51 are cast to int before being formatted into the tips, which drops
        // any fraction.
        tips[0].text = JsonUtil.getString("ui.guildbattle.tip1", new object[] { (int)LuaUtil.getIconstValue("50") }); ;
        tips[1].text = JsonUtil.getString("ui.guildbattle.tip2", new object[] { (int)LuaUtil.getIconstValue("51") }); 
		judgePointType();
		judgeGuardType();
		createTime();
		createAward(pointSpec);
	}
	
	#endregion
	
	/// <summary>
	/// Hides every type marker first. A resource point (Type 1) then goes through initResPointInfo,
	/// and any other Type is handled as an integral point.
	/// </summary>
	private void judgePointType()
	{
        for (int i = 0; i < typeArr.Length; i++)
        {
            typeArr[i].SetActive(false);
        }
         
        if (pointSpec.Type == (int)pointType.POINT_RES) 
        {
            curType = (int)pointType.POINT_RES;
            initResPointInfo();
        }
        else
        {
            curType = (int)pointType.POINT_INTEGRAL;
            initIntegralInfo();
        }
    }

    /// <summary>
    /// PointState values 1, 2 and 3 select the NPC, hero and guardian panels; any other value
    /// leaves every guard panel hidden.
    /// </summary>
    private void judgeGuardType()
    {
        for (int i = 0; i < guardArr.Length; i++)
        {
            guardArr[i].SetActive(false);
        }
        if (dpoint.PointState == (int)guardType.GUARD_NPC)
        {
            initNpcInfo();
        }
        else if (dpoint.PointState == (int)guardType.GUARD_HERO)
        {
            initHeroInfo();
        }
        else if (dpoint.PointState == (int)guardType.GUARD_GUARDIAN)
        {
            initGuardianInfo();
        }
    }
	
	/// <summary>
	/// On a resource point, typeArr[0] shows for a hero guard and typeArr[1] for a guardian; an NPC
	/// guard shows neither.
	/// </summary>
	private void initResPointInfo()
	{
		if (dpoint.PointState == (int)guardType.GUARD_HERO)
		{
            typeArr[0].SetActive(true);
		}
		else if(dpoint.PointState == (int)guardType.GUARD_GUARDIAN)
		{
			typeArr[1].SetActive(true);
		}
		// The second dash-separated part of the spec Id is a 1-based icon index, so an Id ending
		// in -3 activates iconArr[2]. That part must exist, be numeric and fall within iconArr.
		string[] pointIdarr = pointSpec.Id.Split(new char[1]{'-'});
		for (int i = 0; i < iconArr.Length; i++)
		{
			iconArr[i].gameObject.SetActive(false);
		}
		iconArr[int.Parse(pointIdarr[1]) - 1].gameObject.SetActive(true);
		
	}
	
	private void initIntegralInfo()
	{
        typeArr[1].SetActive(true);
	}

    // 初始化NPC守卫的信息
	private void initNpcInfo()
	{
		// The NPC view shares guardArr[1] with the guardian view, and the monster's name goes into
		// guardianName.
		guardArr[1].SetActive(true);

		string npcGuardianMonsterId = pointSpec.NpcGuardian;
		IMonster monsterSpec = FennoDexApplication.getSpecItem<IMonster>(npcGuardianMonsterId);
		guardianName.text = JsonUtil.getString("ui.monster.name." + npcGuardianMonsterId);
		
		GameObject npcobj = Instantiate(npcnObj) as GameObject;
        LuaUtil.initGameObject(npcobj, npcTrans, "npc");
		
		UIMonsterController mcontroller = npcobj.GetComponent<UIMonsterController>();
		mcontroller.refCameraTrans = cameraTrans;
		mcontroller.setData(monsterSpec);
		mcontroller.setBaseAnimation("idle", 1.0f);
		
		// Every label except the last shows the monster spec's BattleProperty value, while the
		// last shows the point's current NpcHp. The label count must not exceed the three keys in
		// namestr.
		for (int i = 0; i < npcBattleProperty.Length; i++) {
			if(i == npcBattleProperty.Length - 1){
				npcBattleProperty[i].text = JsonUtil.getString(namestr[i]) + ":" + dpoint.NpcHp.ToString("F0");
			} else {
				npcBattleProperty[i].text = JsonUtil.getString(namestr[i]) + ":" + monsterSpec.BattleProperty[i].ToString();
			}
		}
		// 技能
		initSkill(monsterSpec.SkillList);
	}

    // 初始化守卫的英雄 
	private void initHeroInfo()
	{
        DGuild guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
        guardArr[0].SetActive(true);
		kingName.text = "Lv." + dpoint.Winner.Level + " " + dpoint.Winner.NickName;
		guildName.text = dpoint.Winner.GuildName;
		// The attack control is hidden when the holding player is in the player's own guild.
		if (dpoint.Winner.GuildId == guild.Id_I) {
			battleG.SetActive(false);
		}
		List<DHero> heroTeam = dpoint.HeroTeam;
		// Each hero goes under heroTrans[i], so heroTrans needs at least as many entries as the
		// team has heroes.
		for (int i = 0; i < heroTeam.Count; i++) {
			GameObject obj = Instantiate(heroObj) as GameObject;
			LuaUtil.initGameObject(obj, heroTrans[i], "hero" + i.ToString());
			UIPvpPrepareItemController ctrl = obj.GetComponent<UIPvpPrepareItemController>();
			ctrl.setData(heroTeam[i], cameraTrans, 1);
		}
		
	}

    // 初始化守卫神信息
	private void initGuardianInfo()
	{
		guardArr[1].SetActive(true);
		DGuild guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
		DGuardian guardian = dpoint.BattleGuardian;
		IGuardian guardtianSpec = FennoDexApplication.getSpecItem<IGuardian>(guardian.RefId);
		IGuardianEvolution guardianEvolutionOld = FennoDexApplication.getSpecItem<IGuardianEvolution>(guardian.EvoLevel.ToString());
        kingName.text = dpoint.Winner.NickName;
		string guardianEvolutionStr = JsonUtil.getString("ui.guild.form" + guardianEvolutionOld.EvolutionStage);
		string name = JsonUtil.getString( "ui.guild." + guardtianSpec.Id + ".name" + guardianEvolutionOld.EvolutionStage);
		guardianName.text = "LV." + guardian.Level + " (" + guardianEvolutionStr + ") " + name + " +" + guardian.EvoLevel;
		
        guildName.text = dpoint.Winner.GuildName;
		
		GameObject guardianobj = Instantiate(guardianObj) as GameObject;
        LuaUtil.initGameObject(guardianobj, guardianTrans, "guardian");
		
		UIGuardianController gcontroller = guardianobj.GetComponent<UIGuardianController>();
		gcontroller.refCameraTrans = cameraTrans;
		gcontroller.setData(guardian);
		gcontroller.setBaseAnimation("idle", 1.0f);
		// The loop length comes from npcBattleProperty while it writes guardianBattleProperty, so
		// the two arrays must be the same length. The HP value is the computed guardian HP scaled
		// by CurGuildBattleHpPercent, so 2000 at 0.4 shows 800.
		for (int i = 0; i < npcBattleProperty.Length; i++) {
			if(i == npcBattleProperty.Length - 1){
				guardianBattleProperty[i].text = JsonUtil.getString(namestr[i]) + ":" + 
                                                (LuaUtil.guardianProperty(guardian, guild)[i] * guardian.CurGuildBattleHpPercent).ToString("F0");
			} else {
				guardianBattleProperty[i].text = JsonUtil.getString(namestr[i]) + ":" + LuaUtil.guardianProperty(guardian,guild)[i].ToString();
			}
		}
		
		elementAttribute.spriteName = "ui-icon-buff-" + guardtianSpec.Element;
		// Four slots start as the string "null", and skill i fills slot i only when the evolution
		// stage is at least i. The stage counts as 0 while EvoLevel is 0, and at stage 2 slots 0
		// to 2 get skills while slot 3 keeps "null".
		string[] skilllist = new string[]{"null","null","null","null"};
		for (int i = 0; i < guardtianSpec.SkillList.Length; i++) {
			string SkillID = guardtianSpec.SkillList[i];
			int GuardiantStage = guardian.EvoLevel == 0 ? 0 : guardianEvolutionOld.EvolutionStage;
			if(GuardiantStage >= i){
				skilllist[i] = SkillID;
			}
			
		}
		initSkill(skilllist);
	}
	
	// 初始化技能
    private void initSkill(string[] skillList)
    {   
        // A slot whose skill spec lookup returns null gets the fallback sprite and no tip. A found
        // skill gets its icon, plus a tip attached to the icon's parent object, and skillIcon must
        // have one entry for every slot.
        for (int i = 0; i < skillList.Length; i++) {
            ISkill spec = FennoDexApplication.getSpecItem<ISkill>(skillList[i]);
            if (spec == null) {
                skillIcon[i].spriteName = "jinengsuo";
            }else{
				skillIcon[i].spriteName = spec.Icon;
				UITipsController.attachTip(skillIcon[i].transform.parent.gameObject, spec.Id, TipOrientation.TO_RT);
			}
        }
    }

    // 显示倒计时
	private void createTime()
	{
		GameObject obj;
		// Reuses an existing countdown under timeAnchor if there is one, so calling init again
		// does not add a second timer.
		if (timeAnchor.childCount != 0)
		{
			obj = timeAnchor.GetChild(0).gameObject;			
		}
		else
		{
			obj = Instantiate(timeG) as GameObject;
            LuaUtil.initGameObject(obj, timeAnchor, "time");
		}
		
		UIGuildBattlePointTimeController ctrl = obj.GetComponent<UIGuildBattlePointTimeController>();
		ctrl.setData(dpoint, false);		
	}
    // 占领的奖励
	private void createAward(IGuildBattleStrongPoint pointInfo)
	{
		for (int i = 0; i < pointInfo.AwardList.Length; i++) {
            // Empty award entries are skipped, so fewer rows can appear than the spec array has
            // entries.
            if (string.IsNullOrEmpty(pointInfo.AwardList[i])) {
                continue;
            }
            GameObject obj = Instantiate(awardItemO) as GameObject;
            LuaUtil.initGameObject(obj, awardTrans);

            UIAwardItemController awardItemCtrl = obj.GetComponent<UIAwardItemController>();
            System.Collections.Generic.Dictionary<string, object> param = new System.Collections.Generic.Dictionary<string, object>();
            param.Add("itemName", pointInfo.AwardList[i]);
            awardItemCtrl.InitItem(param);
        }
	}
	
}
