/*
 * Drives one hero slot on the prepare screen. The parent sets index and uiRoot, calls InitItem,
 * and later calls setHero or clearHero as the team changes. setHero fills the slot from the hero's
 * data and spec and spawns a fresh avatar model. addFood opens the food picker with the parent's
 * current food counts, and the chosen id comes back through setFood. setFood shows the food icon
 * and a speech bubble that is destroyed when its animation reports "over". The parent reads
 * foodId, heroData and heroSpec back to build food counts and buffs.
 */
using UnityEngine;
using System.Collections.Generic;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.UI;
using LitJson;
using FennoDex.Application;
using FennoDex.Util;

public class UICombatPrepareItemController :  UIItemController {
	
	
	public GameObject empty;
	
	public GameObject info;
	
	public Transform anchor;
	
	public Transform bubbleAnchor;
	
	public Object roleRoot;
	
	public UISprite zhiye;
	
	public UISprite shuxing;
	
	public UILabel dengji;
	
	public UILabel liliang;
	
	public UILabel fangyu;

	public UILabel shengming;

	public UILabel moli;


	public UISprite pinzhi;
	
	public UISprite qualityBackground1;
	
	public UISprite qualityBackground2;
	
	public Transform starRoot;
	
	public UISprite xiaoXing;
	
	public UISprite activeSkillIcon;
	
	public UILabel skillBubbleNum;
	
	public GameObject tipAnchor;
	
	public UILabel qhLevel;
	
	public UISprite foodIcon;	
	
	public UISprite forkIcon;
	
	public GameObject bubble;

	public int index { get; set; }
	
	public UICombatPrepareController uiRoot { get; set; }

	public DHero heroData {
		get;
		private set;
	}

	public IHero heroSpec {
		get;
		private set;
	}

	public string foodId {
		get;
		private set;
	}
	
	private GameObject avator;
	private GameObject bubbleObj;
	
	
	/// <summary>
	/// Arena, guild-battle hero and guild-battle defense slots hide the whole food area. Other
	/// types hide only the food icon, leaving its parent visible until a food is chosen.
	/// </summary>
	public override void InitItem (object param)
	{
		BattleType battleType = uiRoot.battleType;
		if(battleType == BattleType.BT_PVP_ARENA || battleType == BattleType.BT_PVP_GUILDBATTLE_HERO
		   || battleType == BattleType.BT_PVP_GUILDBATTLE_DEFENSE) {
			foodIcon.transform.parent.gameObject.SetActive(false);
		} else {
			foodIcon.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// A null hero is ignored and the slot keeps its previous data. DestroyImmediate removes the
	/// old avatar at once, so the new "avator" child under anchor never sits beside it.
	/// </summary>
	public void setHero (DHero heroData) 
	{
		if (heroData == null) {
			return;
		}
		this.heroData = heroData;
		this.heroSpec = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);
		empty.SetActive(false);
		info.SetActive(true);
		
		// 设置角色
		
		if (avator != null) {
			DestroyImmediate(avator);
		}
		
		avator = (GameObject) Instantiate(roleRoot);
		LuaUtil.initGameObject(avator, anchor, "avator");
		UIHeroController controller = avator.GetComponent<UIHeroController>();
		controller.refCameraTrans = uiRoot.viewCamera.transform;
		// barType is 1 for world and guild-battle types, 2 for wild battles and 0 for all other
		// types.
		if(uiRoot.battleType == BattleType.BT_PVE_WORLD || uiRoot.battleType == BattleType.BT_PVP_GUILDBATTLE_HERO 
		   || uiRoot.battleType == BattleType.BT_PVE_GUILDBATTLE_GUARDIAN || uiRoot.battleType == BattleType.BT_PVE_GUILDBATTLE_NPC) {
			controller.barType = 1;
		} else if (uiRoot.battleType == BattleType.BT_PVE_WILD) {
			controller.barType = 2;
		} else {
			controller.barType = 0;
		}
		controller.setData(heroData);
		controller.setBaseAnimation("idle", 1f);	
		controller.turnRight();
		controller.fetterState("UIHeroInfo-jiban-Effect2");
		
		if (heroSpec.Job == 1) {
			zhiye.spriteName = "zhanshi1"; 
		} else if (heroSpec.Job == 2) {
			zhiye.spriteName = "fashi1";
		} else if (heroSpec.Job == 3) {
			zhiye.spriteName = "mushi1";
		}
		
		IDungeon gift = FennoDexApplication.getSpecItem<IDungeon>(heroSpec.Gift);
		shuxing.spriteName = "ui-icon-buff-" + heroSpec.ElementMain;
		
		
		if (heroData.QhLevel == 0) {
			qhLevel.gameObject.SetActive(false);
		} else {
			qhLevel.gameObject.SetActive(true);
			qhLevel.text = "+" + heroData.QhLevel;
		}
		dengji.text = heroData.Level.ToString();
		
		// The sized array is replaced by the result of getBattleAttribute, which must have at
		// least four entries. Each value is truncated by the int cast, so 12.9 shows as 12.
		float [] battleProperty = new float[heroSpec.BattleProperty.Length];
		battleProperty = LuaUtil.getBattleAttribute(heroData, string.Empty);
		
		liliang.text = ((int) battleProperty[0]).ToString(); // 力量
		fangyu.text = ((int) battleProperty[1]).ToString(); // 防御
		shengming.text = ((int) battleProperty[2]).ToString(); // 生命
		moli.text = ((int) battleProperty[3]).ToString(); // 魔力
		
		// Every quality uses the same sprite pattern. For example, quality 3 gives "pinzhi3",
		// "pinzhik3" and "pinzhidi3".
		int quality = heroSpec.Quality;
		if (quality == 1) {
			xiaoXing.spriteName = "pinzhi" + quality;
			pinzhi.spriteName = "pinzhik" + quality;
			qualityBackground1.spriteName = "pinzhidi" + quality;
			qualityBackground2.spriteName = "di32";
		} else if (quality == 2) {
			xiaoXing.spriteName = "pinzhi" + quality;
			pinzhi.spriteName = "pinzhik" + quality;
			qualityBackground1.spriteName = "pinzhidi" + quality;
			qualityBackground2.spriteName = "di32";
		} else {
			xiaoXing.spriteName = "pinzhi" + quality;
			pinzhi.spriteName = "pinzhik" + quality;
			qualityBackground1.spriteName = "pinzhidi" + quality;
			qualityBackground2.spriteName = "di32";
		}
		
		// Expects children "xing-1" to "xing-5". A hero with Star 3 shows the first three, and any
		// Star of 5 or more shows all five.
		for (int i=1; i <= 5; i++) {
			if (i <= heroData.Star) {
				starRoot.FindChild("xing-" + i).gameObject.SetActive(true);
			} else {
				starRoot.FindChild("xing-" + i).gameObject.SetActive(false);
			}
		}
		
		ISkill activeSkill = FennoDexApplication.getSpecItem<ISkill>(heroSpec.ActiveSkill);
		
		activeSkillIcon.spriteName = activeSkill.Icon;
		
		// The tip key joins the skill id and level with "X", so id "s1" at level 4 becomes "s1X4".
		string tipSkill = activeSkill.Id + "X" + this.heroData.ActiveSkillLv;
		UITipsController.attachTip(tipAnchor, tipSkill, TipOrientation.TO_RT);
		
		skillBubbleNum.text = activeSkill.ExpendBubble.ToString();
	}

	/// <summary>
	/// Setting foodId to empty makes getUsedFoods and getBuffFoods skip this slot.
	/// </summary>
	public void clearHero () 
	{
		empty.SetActive(true);
		info.SetActive(false);
		heroData = null;
		heroSpec = null;
		foodId = string.Empty;
		foodIcon.gameObject.SetActive(false);
		forkIcon.gameObject.SetActive(true);
		if (avator != null) {
			DestroyImmediate(avator);
		}
	}
	
	/// <summary>
	/// A non-empty id shows the food icon and spawns a speech bubble. A null or empty id is stored
	/// as given, and only the fork icon is shown.
	/// </summary>
	public void setFood (string foodId) {
		
		if (foodId != null && !foodId.Equals(string.Empty)) {
			this.foodId = foodId;
			IFood food = FennoDexApplication.getSpecItem<IFood>(foodId);
			foodIcon.gameObject.SetActive(true);
			forkIcon.gameObject.SetActive(false);
			foodIcon.spriteName = food.Icon;
			
			if(bubbleAnchor.FindChild("bubble")){
				Destroy(bubbleAnchor.transform.FindChild("bubble").gameObject);
			}
			//bubble
			if(bubbleAnchor.childCount == 0){
				bubbleObj = (GameObject) Instantiate(bubble);
				LuaUtil.initGameObject(bubbleObj, bubbleAnchor, "bubble");
				// The depth comes from the slot's GameObject name, which the parent sets to the
				// index string. Slot "2" gives z = -9 + 4 = -5.
				bubbleObj.transform.localPosition = new Vector3(0,0,-9+int.Parse(name)*2);
				bubbleObj.transform.GetChild(0).GetComponent<Animator>().gameObject.GetComponent<AnimationEventListener>().callback = new AnimationEventListener.EVENT_CALLBACK(handleEvent);
				JsonData str = FennoDexApplication.Instance.Config["string"] as JsonData;
				// Random.Range with int bounds excludes the upper bound, so the key runs from
				// "ui.food.dialog1" to "ui.food.dialog10".
				bubbleObj.transform.FindChild("HeroCommonqipao").FindChild("di").FindChild("mingzi1").GetComponent<TextMesh>().text = JsonUtil.getString("ui.food.dialog" + UnityEngine.Random.Range(1,11));
			}
			
		} else {
			this.foodId = foodId;
			foodIcon.gameObject.SetActive(false);
			forkIcon.gameObject.SetActive(true);
		}
		UIManager.Instance.popUI(2, true);
	}
	
	/// <summary>
	/// Only the "over" event destroys the most recent bubble; all other events are ignored.
	/// </summary>
	public void handleEvent(string eve){
		if(eve.Equals("over")){
			Destroy(bubbleObj.gameObject);
		}
	}
	
	/// <summary>
	/// Passes the parent's current food counts under "UsedFoods", with setFood as the callback that
	/// receives the chosen id.
	/// </summary>
	public void addFood () {
		Dictionary<string, object> map = new Dictionary<string, object>();
		map.Add("FoodType", "HeroFood");
		map.Add("UsedFoods", uiRoot.getUsedFoods());
		UIManager.pushUI("Global", "UIChooseFood", map, setFood);
	}

}
