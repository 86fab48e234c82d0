/*
 * Builds the pre-battle screen for a level. init branches on the WorldWildType it is given: world
 * levels read the current DLevel and its ILevel spec, and wild levels read DFoodCity and its wild
 * level spec; each branch sets monsterId and collects award item names. A shared path then spawns
 * the monster model, shows attack and life raised by any guardian tech bonus, fills the skill
 * icons and creates the award items. addFood opens the food chooser with setFood as its callback,
 * which stores the picked food in enemyFood.
 */
using System.Collections.Generic;
using System;
using LitJson;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Event;
using com.model.bean.game.spec;
using com.model.thrift.game;
using UnityEngine;

public class UICombatLevelsController : UIController {
	
	public GameObject monsterPrefab;
	public Transform avatorAnchor;
	public Transform viewCamera;
	
	public UISprite levelAttributeIcon;
	public UILabel levelName;
	public UILabel levelDescription;
	public UILabel taozhan;
	public UILabel totalChallenageTimes;
	public UILabel curChallenageTimes;
	public UILabel sweepTicket;
	
	public UIButton sweepOneButton;
	public UIButton sweepTenButton;
	
	public Transform awardAnchor;
	public GameObject awardItemPrefab;
	public UISprite[] monsterSkillIcon;
	public UILabel monsterFightForce;
	public UILabel attackForce;
	public UILabel lifeForce;
	
	public Color[] attributesColor=new Color[5];
	
	public UISprite foodIcon;
	public GameObject plusIcon;
	public UILabel foodText;
	
	private string monsterId;
	public string enemyFood { get; private set;}
	
	public DLevel lvData{get;set;}
	
	public ILevel levelInfo{get;private set;}
	
	public WorldWildType wwType { get; private set;}
	
	//初始化背景
	private void Start(){
		initBackground();
	}

	/// <summary>
	/// param must be a boxed WorldWildType. In the default branch no level data is read, awardList
	/// stays empty and monsterId keeps whatever value it already had.
	/// </summary>
	public override void init(object param){
		this.wwType = (WorldWildType)param;
		this.transData = param;
		List<string> awardList = new List<string> ();
		switch (wwType) {
		case WorldWildType.BT_PVE_WORLD:
			this.lvData =FennoDexApplication.Instance.Variables["current_level"] as DLevel;
			string levelId = lvData.RefId;
			this.levelInfo = FennoDexApplication.getSpecItem<ILevel>(levelId);
			string[] bossList = levelInfo.BossList;
			int thumb = levelInfo.Thumb;
			// Thumb is 1-based, so a Thumb of 2 picks BossList[1].
			monsterId = bossList[thumb - 1];
			JsonData stringDate = FennoDexApplication.Instance.Config["string"] as JsonData;
			string levelNameStr = JsonUtil.getString("ui.level.name."+levelId);
			this.levelName.text = levelInfo.Layer.ToString() + "-" + levelInfo.Idx.ToString() + "  " +  levelNameStr;
			// Elemnent is 1-based against the five-entry color array, so values 1 to 5 map to
			// indices 0 to 4.
			this.levelName.color = attributesColor[levelInfo.Elemnent-1];
			this.levelDescription.text = JsonUtil.getString("ui.level.discription." + levelId);
			this.taozhan.text = levelInfo.Ap.ToString();
			this.levelAttributeIcon.spriteName = "ui-icon-buff-" + levelInfo.Elemnent.ToString();
			
			//已经通关几次
			this.curChallenageTimes.text = lvData.ChallengeTimes.ToString();
			//通关次数
			this.totalChallenageTimes.text = levelInfo.ChallengeTimes.ToString();
			
			foreach (string award in levelInfo.AwardList) {
				// Empty entries and the literal text "null" in the spec list are skipped.
				if(!award.Equals(string.Empty) && !award.Equals("null")) {
					awardList.Add(award);
				}
			}
			
			// Both sweep buttons stay disabled until the level has been finished at least once.
			if(lvData.FinishTimes == 0) {
				this.sweepOneButton.isEnabled = false;
				this.sweepTenButton.isEnabled = false;
			}
			break;
		case WorldWildType.BT_PVE_Wild:
			DPlayerProfile playerInfo = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
			DFoodCity foodCity = FennoDexApplication.Instance.Variables["DFoodCity"] as DFoodCity;
			IFoodWildLevel wildLevelItem = FennoDexApplication.getSpecItem<IFoodWildLevel>(foodCity.WildLevel);
			JsonData stringDateWild = FennoDexApplication.Instance.Config["string"] as JsonData;
			this.levelName.text = JsonUtil.getString("ui.level.name." + foodCity.WildLevel);
			this.levelDescription.text = JsonUtil.getString("ui.level.discription." + foodCity.WildLevel);
			// When the key is absent, monsterId is left unchanged.
			if(FennoDexApplication.Instance.Variables.ContainsKey("current_monsterId")){
			monsterId = (string)FennoDexApplication.Instance.Variables["current_monsterId"];
			}
			JsonData stringDate2 = FennoDexApplication.Instance.Config["string"] as JsonData;
			// The second dash-separated part of the wild level id picks the attribute icon; an id
			// "a-3-b" gives the sprite "ui-icon-buff-3".
			string[] arr = wildLevelItem.Id.Split('-');
			string attributeStr = arr[1];
			this.levelAttributeIcon.spriteName = "ui-icon-buff-" + attributeStr;
			// Only the last entry of WildAwardList is used, split on commas into item names.
			string itemStr = foodCity.WildAwardList[foodCity.WildAwardList.Count-1];
			
			awardList.AddRange(itemStr.Split(','));
			break;
		default:
			break;
		}

		IMonster monsterInfo = FennoDexApplication.getSpecItem<IMonster>(monsterId);
		
		int volume = monsterInfo.Volume;
		// The anchor is picked by monster volume under child "0"; a volume of 2 uses "anchor2".
		Transform anchor = avatorAnchor.FindChild("0")
			.FindChild("anchor" + volume.ToString());
		UIMonsterController monster = null;
		GameObject monsterGameObj = GameObject.Instantiate(monsterPrefab) as GameObject;
		LuaUtil.initGameObject(monsterGameObj, anchor,null);
		monster = monsterGameObj.GetComponent<UIMonsterController> ();
		monster.refCameraTrans = viewCamera;
		monster.spec = monsterInfo;
		monster.setBaseAnimation("idle",1f);

		this.sweepTicket.text = LuaUtil.getItemNumInBag("prop-2").ToString();

		//战力
		this.monsterFightForce.text = monsterInfo.MonsterFightForce.ToString();

		//主宰的属性
		float extraAttack=0;
		float extraHp=0;
		
		// Without a guardian tech entry or spec, both bonuses stay 0 and the base stats are shown.
		if(FennoDexApplication.Instance.Variables.ContainsKey("GuardianTechLevel")){
			string guardianTechId=(string)FennoDexApplication.Instance.Variables["GuardianTechLevel"];
			IGuardianTech guardianTech=FennoDexApplication.getSpecItem<IGuardianTech>(guardianTechId);
			if(guardianTech!=null){
				extraAttack=guardianTech.MonsterPower;
				extraHp=guardianTech.MonsterHp;
			}
		}

		// Index 0 feeds the attack label and index 2 the life label. With a base of 100 and
		// MonsterPower 0.2, changeProperty receives 120.
		float monsterAttack = LuaUtil.changeProperty(monsterInfo.BattleProperty[0] * (1f+extraAttack));
		float monsterLife = LuaUtil.changeProperty(monsterInfo.BattleProperty[2] * (1f+extraHp));

		// The casts drop any fractional part before display.
		this.attackForce.text = ((int)monsterAttack).ToString();
		this.lifeForce.text = ((int)monsterLife).ToString();

		//技能
		foreach(UISprite skillIcon in this.monsterSkillIcon) {
			// All slots are cleared first so those beyond this monster's skills show no icon.
			skillIcon.spriteName = null;
		}
		int j = 0;
		// Only ids starting with "skill" count, and j advances only when a slot is filled, so
		// icons pack from the left and skills past the last slot are dropped.
		foreach(string skillId in monsterInfo.SkillList) {
			if(skillId.StartsWith("skill")) {
				ISkill skillInfo = FennoDexApplication.getSpecItem<ISkill>(skillId);
				if(j < this.monsterSkillIcon.Length && skillInfo != null ) {
					UISprite skillIcon = this.monsterSkillIcon[j++];
					skillIcon.spriteName = skillInfo.Icon;
					UITipsController.attachTip(skillIcon.transform.parent.gameObject,skillInfo.Id,TipOrientation.TO_RT);
				}
			}
		}

		//奖励
		foreach(string itemName in awardList) {
			// Each award gets its own instance under awardAnchor and is initialized with a
			// dictionary holding its itemName.
			GameObject awardItemGameObj = GameObject.Instantiate(awardItemPrefab) as GameObject;
			LuaUtil.initGameObject(awardItemGameObj, awardAnchor,itemName);
			UIItemController artifactItem = awardItemGameObj.GetComponent<UIItemController>();
			Dictionary<string, object> itemParam = new Dictionary<string, object>();
			itemParam.Add("itemName", itemName);
			artifactItem.InitItem(itemParam);
		}
		
		// The food icon stays hidden until setFood accepts a food.
		this.foodIcon.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// If foodId resolves to no IFood spec, nothing changes. Otherwise the plus icon is swapped for
	/// the food icon, the buff text is shown at level 1 and popUI(2, true) is called.
	/// </summary>
	private void setFood(string foodId){
		IFood foodInfo = FennoDexApplication.getSpecItem<IFood>(foodId);
		if(foodInfo != null){
			enemyFood = foodId;
			this.plusIcon.SetActive(false);
			this.foodIcon.gameObject.SetActive(true);
			this.foodIcon.spriteName = foodInfo.Icon;
			this.foodText.text = UITipsController.getSkillDiscription(foodInfo.MonsterBuff, 1);
			UIManager.Instance.popUI(2,true);
		}
	}
	
	public void addFood(){
		Dictionary<string,object> sendParam = new Dictionary<string, object>();
		sendParam.Add("FoodType", "EnemyFood");
		UIManager.pushUI("Global", "UIChooseFood", sendParam, setFood);
	}
}
