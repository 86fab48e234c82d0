/*
 * Builds the pre-battle team screen from a parameter map and the shared application Variables.
 * init reads the battle type and enemy food, then picks the slot count, the visible buttons and a
 * starting hero list for that battle type. It keeps only heroes the player owns and stores them as
 * a slot-index to hero-id map under "team". It then spawns one item controller per slot, and
 * SetupTeam fills each slot from that shared map, sums fight force, computes job percentages and
 * refreshes the passive skill. After the first init, OnEnable reruns SetupTeam and createFetter so
 * the slots reflect whatever "team" holds when the screen is shown again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Application;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UICombatPrepareController : UIController {
	
	public GameObject itemPrefab;
	
	public Transform gridTrans;

	public GameObject viewCamera;

	public UISprite passiveSkillSprite;

	public UILabel passiveSkillName;
	public UILabel fightForce;

	public UILabel warriorBubbleOdds;
	
	public UILabel preistBubbleOdds;
	
	public UILabel wizardBubbleOdds;
	
	public GameObject startBattleButton;
	
	public GameObject confirmArenaTeamButton;

	public GameObject sweepFunction;

	public GameObject defanseGuildBattleButton;

	public UILabel remainTrainTimes;

	public Object fetterItem;
	
	public Object kingSeasonKingItem;
	
	public Transform fetterTrans;
	
	public UILabel teamSkillLabel;

	/// <summary>
	/// Number of slots init spawns: 10 for king, guardian, guild-battle guardian and guild-battle
	/// NPC battles, and 5 for the other listed types. It keeps its default of 0 for an unlisted
	/// type, so no slots are created.
	/// </summary>
	public int teamNum {
		get;
		private set;
	}

	public BattleEnemyType battleEnemyType {
		get;
		private set;
	}
	
	public BattleType battleType {
		get;
		private set;
	}
	
	public UISprite reviveFoodIcon;
	public UILabel reviveFoodNum;
	
	private UICombatPrepareKingItemController kingItemCtrl;
	/// <summary>
	/// Maps a slot index to its item controller. The keys 0..teamNum-1 match the string keys
	/// "0".."n-1" of the shared "team" map.
	/// </summary>
	private Dictionary<int, UICombatPrepareItemController> teamCtrlMap = new Dictionary<int, UICombatPrepareItemController>();
	private bool isInited;
	/// <summary>
	/// Defaults to true. Only the world, wild, guild-battle guardian and guild-battle NPC cases
	/// leave it set, so those are the only types that show the passive skill panel.
	/// </summary>
	private bool isShowPassiveSkill = true;
	private string enemyBuffFood;
	private string passiveSkillBuffFood;
	private JsonData str;
	/// <summary>
	/// Rebuilt by each SetupTeam call with the slotted heroes, in the order of teamCtrlMap's keys.
	/// The king item reads it through setData(this).
	/// </summary>
	public List<DHero> tempHeroList = new List<DHero>();
	private bool isShowReviveFood = false;
	
	/// <summary>
	/// Before init has run there are no slots and no battle type, so the refresh is skipped.
	/// </summary>
	void OnEnable() {
		if (!isInited) {
			return;
		}
		// This runs even when the revive food row is hidden, which keeps the count current
		// whenever the row is shown.
		reviveFoodNum.text = LuaUtil.getItemNumInBag("food-28").ToString();
		SetupTeam();
		createFetter();
	}
	
	/// <summary>
	/// param must be a Dictionary&lt;string, object&gt; whose "BattleType" and "EnemyType" values
	/// are boxed ints. A missing key or another boxed type throws. "EnemyFood" is optional.
	/// </summary>
	public override void init (object param) {
		Dictionary<string, object> map = param as Dictionary<string, object>;
		battleType = (BattleType)(int)map["BattleType"];
		battleEnemyType = (BattleEnemyType)(int)map["EnemyType"];
		
		if (map.ContainsKey("EnemyFood")) {
			enemyBuffFood = (string)map["EnemyFood"];
		}
		
		str = FennoDexApplication.Instance.Config["string"] as JsonData;
		
		// Cases that append ids (season, arena, defense) add to this empty list. Cases that assign
		// a list replace it, possibly with null, which the check below handles. The guild-battle
		// guardian, NPC and hero cases set nothing, so their stored "team" starts empty.
		List<string> teamList = new List<string>();
		
		DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		
		switch (battleType) {
		case BattleType.BT_PVE_WORLD:
			teamNum = 5;
			confirmArenaTeamButton.SetActive(false);
			startBattleButton.SetActive(true);
			sweepFunction.SetActive(false);
			defanseGuildBattleButton.SetActive(false);
			teamList = playerProfile.BattleTeam;
			break;
		case BattleType.BT_PVE_KING:
			teamNum = 10;
			confirmArenaTeamButton.SetActive(false);
			startBattleButton.SetActive(true);
			sweepFunction.SetActive(false);
			defanseGuildBattleButton.SetActive(false);
			teamList = playerProfile.KingBattleTeam;
			isShowPassiveSkill = false;
			break;
		case BattleType.BT_PVP_KINGDOM_SEASON:
			teamNum = 5;
			confirmArenaTeamButton.SetActive(true);
			startBattleButton.SetActive(false);
			sweepFunction.SetActive(false);
			defanseGuildBattleButton.SetActive(false);
			if (FennoDexApplication.Instance.Variables.ContainsKey("DKingdom")) {
				DKingdom dkingdom = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
				if(dkingdom.SeasonTeamList!=null){
					foreach (DHero dhero in dkingdom.SeasonTeamList) {
						teamList.Add(dhero.Id_I);
					}
				}
			}
			isShowPassiveSkill = false;
			createKing();
			break;
		case BattleType.BT_PVP_ARENA:
			teamNum = 5;
			confirmArenaTeamButton.SetActive(true);
			startBattleButton.SetActive(false);
			sweepFunction.SetActive(false);
			defanseGuildBattleButton.SetActive(false);
			if (FennoDexApplication.Instance.Variables.ContainsKey("selfArena")) {
				DArena dArena = FennoDexApplication.Instance.Variables["selfArena"] as DArena;
				if(dArena.HeroList!=null){
					foreach (var dhero in dArena.HeroList) {
						teamList.Add(dhero.Id_I);
					}
				}
			}
			isShowPassiveSkill = false;
			break;
		// This case leaves confirmArenaTeamButton and startBattleButton untouched. It needs "DVip"
		// and "DGuildMember" in Variables, because indexing a missing key throws.
		case BattleType.BT_PVE_GUARDIAN:
			teamNum = 10;
			sweepFunction.SetActive(true);
			isShowPassiveSkill = false;
			defanseGuildBattleButton.SetActive(false);
			DVip vip = FennoDexApplication.Instance.Variables["DVip"] as DVip;
			remainTrainTimes.text = vip.TrainTimes.ToString();
			
			DGuildMember dGuildMember = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
			teamList = dGuildMember.GuardianBattleTeam;
			break;
		case BattleType.BT_PVE_WILD:
			teamNum = 5;
			confirmArenaTeamButton.SetActive(false);
			startBattleButton.SetActive(true);
			sweepFunction.SetActive(false);
			defanseGuildBattleButton.SetActive(false);
			DFoodCity dfoodCity = FennoDexApplication.Instance.Variables["DFoodCity"] as DFoodCity;
			teamList = dfoodCity.WildTeam;
			isShowReviveFood = true;
			break;
		case BattleType.BT_PVE_GUILDBATTLE_GUARDIAN:
			teamNum = 10;
			confirmArenaTeamButton.SetActive(false);
			startBattleButton.SetActive(true);
			sweepFunction.SetActive(false);
			defanseGuildBattleButton.SetActive(false);
			isShowReviveFood = true;
			break;
		case BattleType.BT_PVP_GUILDBATTLE_HERO:
			teamNum = 5;
			isShowPassiveSkill = false;
			confirmArenaTeamButton.SetActive(false);
			startBattleButton.SetActive(true);
			sweepFunction.SetActive(false);
			defanseGuildBattleButton.SetActive(false);
			isShowReviveFood = true;
			break;
		case BattleType.BT_PVE_GUILDBATTLE_NPC:
			teamNum = 10;
			confirmArenaTeamButton.SetActive(false);
			startBattleButton.SetActive(true);
			sweepFunction.SetActive(false);
			defanseGuildBattleButton.SetActive(false);
			isShowReviveFood = true;
			break;
		case BattleType.BT_PVP_GUILDBATTLE_DEFENSE:
			teamNum = 5;
			confirmArenaTeamButton.SetActive(false);
			startBattleButton.SetActive(false);
			sweepFunction.SetActive(false);
			defanseGuildBattleButton.SetActive(true);
			if (FennoDexApplication.Instance.Variables.ContainsKey("selectPoint")) {
				DGuildBattleStrongPoint strongPoint = FennoDexApplication.Instance.Variables["selectPoint"] as DGuildBattleStrongPoint;
				if(strongPoint.HeroTeam!=null){
					foreach (var dhero in strongPoint.HeroTeam) {
						teamList.Add(dhero.Id_I);
					}
				}
			}
			isShowPassiveSkill = false;
			isShowReviveFood = true;
			break;
		default:
			break;
		}
		
		
		// The revive food row appears only for wild and guild-battle types, with the icon taken
		// from the same item id that OnEnable counts.
		if (isShowReviveFood) {
			IFood food = FennoDexApplication.getSpecItem<IFood>("food-28");
			reviveFoodIcon.transform.parent.gameObject.SetActive(true);
			reviveFoodIcon.spriteName = food.Icon;
			reviveFoodNum.text = LuaUtil.getItemNumInBag("food-28").ToString();
		} else {
			reviveFoodIcon.transform.parent.gameObject.SetActive(false);
		}
		
		
		Dictionary<string, string> battleTeam = new Dictionary<string, string>();
		
		if (teamList != null) {
			List<DHero> heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
			
			List<string> heroIdList = new List<string>();
			
			foreach (DHero hero in heroList) {
				heroIdList.Add(hero.Id_I);
			}
			
			// Each owned id keeps its original position as its key. For example, ["a","x","b"]
			// where "x" is not in HeroList gives {"0":"a","2":"b"}, so slot 1 starts empty.
			for (int i = 0; i < teamList.Count; i++) {
				string id = teamList[i];
				if (heroIdList.Contains(id)) {
					battleTeam.Add(i.ToString(), id);
				}
			}
		}
		
		// Overwrites any earlier "team", so the shared selection starts from this battle's saved
		// lineup.
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "team", battleTeam);
		
		// Each slot GameObject is named by its index string, and the item's setFood parses that
		// name. uiRoot must be assigned before InitItem because InitItem reads uiRoot.battleType.
		for (int i=0; i < teamNum; i++) {
			GameObject go = (GameObject) Instantiate(itemPrefab);
			LuaUtil.initGameObject(go, gridTrans, i.ToString());
			UICombatPrepareItemController controller = go.GetComponent<UICombatPrepareItemController>();
			controller.index = i;
			controller.uiRoot = this;
			controller.InitItem(null);
			teamCtrlMap.Add(i, controller);
		}
		
		teamSkillLabel.text = JsonUtil.getString("ui.battle.teamskill");
		
		SetupTeam();
		
		setPassiveSkill();
		
		createFetter();
		
		// Set last, so OnEnable refreshes only after every slot exists.
		isInited = true;
	}
	
	/// <summary>
	/// Re-reads "team" from Variables on every call. If the stored value is not a
	/// Dictionary&lt;string, string&gt;, the "as" cast yields null and every slot is cleared.
	/// Guild-battle guardian, NPC and hero battles resolve ids through the guild member's
	/// GuildBattleTeam; other types resolve them from HeroList by Id_I.
	/// </summary>
	public void SetupTeam () 
	{
		Dictionary<string, string> battleTeam = new Dictionary<string, string>();
		
		if (FennoDexApplication.Instance.Variables.ContainsKey("team")) {
			battleTeam = FennoDexApplication.Instance.Variables["team"] as Dictionary<string, string>;
		}
		
		int warriorCount = 0;
		int preistCount = 0;
		int wizardCount = 0;
		tempHeroList = new List<DHero>();
		List<DHero> heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
		foreach (int i in teamCtrlMap.Keys) {
			UICombatPrepareItemController controller = teamCtrlMap[i];
			if (battleTeam != null && battleTeam.ContainsKey(i.ToString())) {
				string id = battleTeam[i.ToString()];
				DHero hero = null;
				if(battleType == BattleType.BT_PVE_GUILDBATTLE_GUARDIAN||battleType == BattleType.BT_PVE_GUILDBATTLE_NPC
				   ||battleType == BattleType.BT_PVP_GUILDBATTLE_HERO){
					DGuildMember member = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
					hero = member.GuildBattleTeam[id];
				}else{
					hero = LuaUtil.getValueWithIdFromList(heroList, "Id_I", id) as DHero;
				}
				controller.setHero(hero); 
				tempHeroList.Add(hero);
				IHero specHero = controller.heroSpec;
				// Job 1, 2 and 3 are counted separately for the percentages below. Any other job
				// value is left out of the total.
				if(specHero.Job == 1)
				{
					warriorCount ++;
				}else if(specHero.Job == 2)
				{
					preistCount ++;
				}else if(specHero.Job == 3)
				{
					wizardCount ++;
				}
			}else {
				controller.clearHero();
			}
		}
		
		
		if (fightForce != null) {
			object tmp;
			int fight = 0;
			// King battles take the total from K0Util.getKingFightForce and change the caption on
			// the parent label. Every other type sums FightForce over the ids in "team", looking
			// first in HeroList and then in HeroBagList. An id found in neither list adds nothing.
			if(battleType == BattleType.BT_PVE_KING){
				fight = K0Util.getKingFightForce();
				fightForce.parent.GetComponent<UILabel>().text = FennoDex.Util.JsonUtil.getString("ui.king.fightForce");
			}else if (FennoDexApplication.Instance.Variables.TryGetValue("team", out tmp)) {
				Dictionary<string, string> team = tmp as Dictionary<string, string>;
				IDictionaryEnumerator enumerator = (IDictionaryEnumerator)team.GetEnumerator();
				for (int i = 0; i < team.Count; i++) {
					if (enumerator.MoveNext()) {
						DHero dhero = LuaUtil.getValueWithIdFromList(heroList, "Id_I", enumerator.Value.ToString()) as DHero;
						if (dhero == null) {
							List<DHero> heroBagList = FennoDexApplication.Instance.Variables["HeroBagList"] as List<DHero>;
							dhero = LuaUtil.getValueWithIdFromList(heroBagList, "Id_I", enumerator.Value.ToString()) as DHero;
						}
						if (dhero != null) {
							fight += dhero.FightForce;
						}
					}
				}
			}
			
			fightForce.text = fight.ToString();
		}
		// kingItemCtrl exists only after createKing has run for a season battle. Here it is
		// refreshed with the new tempHeroList.
		if(kingItemCtrl!=null){
			kingItemCtrl.setData(this);
		}
		
		// Warrior and priest shares are rounded up, and the wizard share takes the remainder, or 0
		// when there are no wizards. For example, 2 warriors, 1 priest and 2 wizards give a total
		// of 5, with shares 40, 20 and 100-60=40. An empty team shows 0% for all three.
		int totalCount = warriorCount + preistCount + wizardCount;
		int warriorOdds = 0, preistOdds = 0, wizardOdds = 0;
		if (totalCount > 0) {
			warriorOdds = Mathf.CeilToInt(warriorCount * 100f / totalCount);
			preistOdds = Mathf.CeilToInt(preistCount * 100f / totalCount);
			wizardOdds = (100 - warriorOdds - preistOdds) * (wizardCount > 0 ? 1 : 0);
		}
		warriorBubbleOdds.text = warriorOdds.ToString() + "%";
		wizardBubbleOdds.text = preistOdds.ToString() + "%";
		preistBubbleOdds.text = wizardOdds.ToString() + "%";
		
		setPassiveSkill();
	}
	
	/// <summary>
	/// Keeps the stored "teamSkill" while any slotted hero still has that passive skill. Otherwise
	/// it takes the first slotted hero met in teamCtrlMap and stores that hero's skill as
	/// "teamSkill" and skill level as "teamSkillLv". With no heroes, the skill stays empty and the
	/// icon and name stay blank. The literal text "null" is also treated as no skill.
	/// </summary>
	private void setPassiveSkill () {
		
		if (!isShowPassiveSkill) {
			passiveSkillName.transform.parent.gameObject.SetActive(false);
			return;
		}
		
		passiveSkillSprite.spriteName= string.Empty;
		passiveSkillName.text = string.Empty;
		
		string lastSkill = null;
		bool isChanged = false;
		
		if (FennoDexApplication.Instance.Variables.ContainsKey("teamSkill")) {
			
			lastSkill = (string) FennoDexApplication.Instance.Variables["teamSkill"];
			
			foreach (int index in teamCtrlMap.Keys) {
				if (teamCtrlMap[index] != null && teamCtrlMap[index].heroSpec != null
					&& lastSkill.Equals(teamCtrlMap[index].heroSpec.PassiveSkill)) {
					isChanged = true;
					break;
				}
			}
		}
		
		if (!isChanged) {
			lastSkill = string.Empty;
			foreach (int index in teamCtrlMap.Keys) {
				if (teamCtrlMap[index] != null && teamCtrlMap[index].heroSpec != null) {
					lastSkill = teamCtrlMap[index].heroSpec.PassiveSkill;
					LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "teamSkill", teamCtrlMap[index].heroSpec.PassiveSkill);
					LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "teamSkillLv", teamCtrlMap[index].heroData.PassiveSkillLv);
					break;
				}
			}
		}
		
		
		if (lastSkill != null && !lastSkill.Equals(string.Empty) && !lastSkill.Equals("null")) {
			ISkill skill = FennoDexApplication.getSpecItem<ISkill>(lastSkill);
			passiveSkillSprite.spriteName = skill.Icon;
			passiveSkillName.text = JsonUtil.getString("ui.skill.name." + lastSkill);
		}
	}
	
	/// <summary>
	/// Rebuilds the bond list from the kingdom's FetterHave data only, so it does not depend on the
	/// current slots. Each child is detached before Destroy because Destroy takes effect at the end
	/// of the frame, and the detached child no longer counts in fetterTrans.childCount.
	/// </summary>
	private void createFetter()
	{
		for (int i = fetterTrans.childCount - 1; i >= 0; i--) {
			Transform child = fetterTrans.GetChild(i);
			child.parent = null;
			Destroy(child.gameObject);
		}
		DKingdom dkingdom = HomeController.getKingdom(false);
		if (dkingdom.FetterHave != null) {
			foreach(string key in dkingdom.FetterHave.Keys)
			{
				IHeroFetter fetterSpec = FennoDexApplication.getSpecItem<IHeroFetter>(key);
				if(fetterSpec == null || !dkingdom.FetterHave.ContainsKey(fetterSpec.Id)) {
					continue;
				}
				
				string[] ids = dkingdom.FetterHave[fetterSpec.Id].Split(',');
				// A bond is shown only when its comma-separated hero ids match the required hero
				// count. For example, "h1,h2,h3" with a requirement of 3 is shown, while "h1,h2"
				// is not.
				if (ids.Length == UIHeroController.getFetterHeroNum(fetterSpec)) {
					GameObject go = (GameObject) Instantiate(fetterItem);
					LuaUtil.initGameObject(go, fetterTrans, null);
					UIHeroFetterItemController controller = go.GetComponent<UIHeroFetterItemController>();
					controller.setData(fetterSpec, false);
				}
			}
		}
	}
	
	/// <summary>
	/// Counts each food id across the enemy food, the passive-skill food and every slot's food,
	/// skipping null and empty ids. For example, two slots with food A and a passive food B give
	/// {A:2, B:1}. addFood passes this result to the food picker.
	/// </summary>
	public Dictionary<string, int> getUsedFoods () {
		
		
		Dictionary<string, int> usedFoods = new Dictionary<string, int>();
		List<string> foodList = new List<string>();
		
		foodList.Add(enemyBuffFood);
		foodList.Add(passiveSkillBuffFood);
		
		foreach (int i in teamCtrlMap.Keys) {
			UICombatPrepareItemController controller = teamCtrlMap[i];
			foodList.Add(controller.foodId);
		}
		
		foreach (string foodId in foodList) {
			if (foodId != null && !foodId.Equals(string.Empty)) {
				if (usedFoods.ContainsKey(foodId)) {
					int num = usedFoods[foodId] + 1;
					usedFoods[foodId] = num;
				} else {
					usedFoods.Add(foodId, 1);
				}
			}
		}
		
		return usedFoods;
	}
	
	/// <summary>
	/// Keys the enemy and passive-skill foods as "enemy_food" and "passiveSkill_food". Each slot
	/// that holds both a hero and a non-empty food is keyed by that hero's Id_I.
	/// </summary>
	public Dictionary<string, string> getBuffFoods () {
		Dictionary<string, string> buffFoods = new Dictionary<string, string>();
		
		
		if (this.enemyBuffFood != null && !enemyBuffFood.Equals(string.Empty)) {
			buffFoods.Add("enemy_food", enemyBuffFood);
		}
		
		if (this.passiveSkillBuffFood != null && !passiveSkillBuffFood.Equals(string.Empty)) {
			buffFoods.Add("passiveSkill_food", passiveSkillBuffFood);
		}
		
		foreach (int i in teamCtrlMap.Keys) {
			UICombatPrepareItemController controller = teamCtrlMap[i];
			if (controller.heroData != null && controller.foodId != null && !controller.foodId.Equals(string.Empty)) {
				buffFoods.Add(controller.heroData.Id_I, controller.foodId);
			}
		}
		
		return buffFoods;
	}
	
	/// <summary>
	/// The label adds an NGUI color tag showing 100 + TeamBuff*100 percent, so a TeamBuff of 1
	/// displays "x200%". A null or empty id resets the label to the plain caption.
	/// </summary>
	public void setPassiveSkillFood (string foodId) {
		this.passiveSkillBuffFood = foodId;
		if (this.passiveSkillBuffFood!= null && !passiveSkillBuffFood.Equals(string.Empty)) {
			IFood food = FennoDexApplication.getSpecItem<IFood>(passiveSkillBuffFood);
			teamSkillLabel.text = JsonUtil.getString("ui.battle.teamskill") + "[18ff00]x" + (100 + food.TeamBuff * 100) + "%";
		} else {
			teamSkillLabel.text = JsonUtil.getString("ui.battle.teamskill");
		}
		UIManager.Instance.popUI(2, true);
	}
	
	/// <summary>
	/// Runs only for season battles and switches the slot grid to alphabetic sorting. If a child
	/// named "/" already exists it is reused, so repeated calls do not add a second king item.
	/// </summary>
	public void createKing()
	{
		if (battleType != BattleType.BT_PVP_KINGDOM_SEASON) {
			return;
		}
		
		gridTrans.GetComponent<UIGrid>().sorting = UIGrid.Sorting.Alphabetic;
		
		GameObject go;
		if (gridTrans.FindChild("/") == null) {
			go = (GameObject) Instantiate(kingSeasonKingItem);
			LuaUtil.initGameObject(go, gridTrans,"/");
		} else {
			go = gridTrans.FindChild("/").gameObject;
		}
		kingItemCtrl = go.GetComponent<UICombatPrepareKingItemController>();
		kingItemCtrl.setData(this);
	
	}
}
