/*
 * Builds the king detail panel from shared application variables. init reads the player profile,
 * the kingdom and its spec, then fills king info, kingdom counts, equipment icons, battle
 * properties, skills, the gift popup and the title items, in that order. The avatar is a prefab
 * instance under avatorTrans1: it is destroyed when the gift or title popup opens and recreated
 * when the popup closes. After init, OnEnable refreshes the panel through refreshKing unless a
 * popup is open. Update closes the gift popup when the player clicks outside it.
 */
using UnityEngine;
using System.Collections;
using com.model.bean.game.spec;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.thrift.@global;
using FennoDex.Application;
using System.Collections.Generic;

public class UIKingDetailController : UIController
{
	/// <summary>
	/// Four labels, filled by initKingBattleProperty from indices 0, 1, 2 and 4 of the king's
	/// battle property array.
	/// </summary>
	public UILabel[] battlePropretyLabels = new UILabel[4];
	
	public UILabel kingName;
	
	public UILabel kingLevel;
	
	public UISlider kingExpBar;
	
	public UILabel curLevelExp;
	
	public UILabel needExp;
	
	public UILabel dungeonNum;
	
	public UILabel buildingNum;
	
	public UILabel heroNum;
	
	public UILabel bagHeroNum;
	
	public UILabel lvMax;
	
	public UILabel playerId;
	
	public UILabel fightHero;
	
	public Transform vipNow;
	
	public GameObject equipIconPrefab;
	
	public Transform viewCamera;
	
	public GameObject avatorPrefab1;
	
	public Transform avatorTrans1;
	
	public Object kingDetailSkillItem;
	
	public Transform skillGrid;
	
	public UILabel myRank;
	
	public UILabel kingFightForceLabel;
	
	public Transform headEquipAnchor;
	
	public Transform upbodyEquipAnchor;
	
	public Transform downbodyEquipAnchor;
	
	public Transform firstHandEquipAnchor;
	
	public Transform secondHandEquipAnchor;
	
	public Transform giftAnchor;
	
	public Transform titleAnchor;
	
	public Object giftObj;
	
	public GameObject giftCode;
	
	public Object titleObj;
	
	public GameObject titleGob;
	
	/// <summary>
	/// Set by createGitf; Update reads its bounds to decide whether a click landed outside the gift
	/// popup.
	/// </summary>
	private BoxCollider giftBox;
	
	private Camera camera;
	
	private DPlayerProfile playerProfile;
	
	private DBag bag;
	
	private DKingdom kingdom;
	
	private IKingdom kingSpec;
	
	/// <summary>
	/// Set by createKing; initKingEquips calls setData on it, so the avatar must exist before
	/// equips are filled.
	/// </summary>
	private UIKingdomController kingAvatorCtrl;

	/// <summary>
	/// Title item currently shown in state 2; changeCurTitleItemCtrl moves this mark between items.
	/// </summary>
	private UIKingTitleItemController curTitle;

	/// <summary>
	/// Set at the end of init; OnEnable does nothing until then, because the fields it touches are
	/// not filled yet.
	/// </summary>
	private bool isInited = false;

	public GameObject hide;

	public override void init (object param)
	{
		// The hide object is shown only when the current_scene variable is exactly "Home".
		if((FennoDexApplication.Instance.Variables["current_scene"] as string) == "Home"){
			hide.gameObject.SetActive(true);
		}else{
			hide.gameObject.SetActive(false);
		}

		DWorld world = FennoDexApplication.Instance.Variables["world"] as DWorld;
		// The first ControlUI entry decides whether the gift code object is visible; a null or
		// empty list counts as 0 and hides it.
		int controlUIi = 0;
		if(world.ControlUI != null && world.ControlUI.Count >= 1){
			controlUIi = world.ControlUI[0];
		}
		if(controlUIi == 0){
			giftCode.SetActive(false);
		}else{
			giftCode.SetActive(true);
		}
		camera = GameObject.Find("UIRoot/Camera").GetComponent<Camera>();
		playerProfile=FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		kingdom=FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;//系统已经拿到了
		// The spec key is "kingdom-" followed by the kingdom's KingdomImage value.
		kingSpec=FennoDexApplication.getSpecItem<IKingdom>("kingdom-"+kingdom.KingdomImage);
		
		// initKingInfo must run first, because its createKing call sets kingAvatorCtrl, which
		// initKingEquips then uses.
		initKingInfo();
		initKingdomInfo();
		initKingEquips();
		initKingBattleProperty();
		initSkill();
		createGitf ();
		createTitleItem ();

		isInited = true;
	}
	
	/// <summary>
	/// 初始化君主信息，如等级、名称、势力值、经验进度
	/// </summary>
	void initKingInfo(){
		DVip vv = FennoDexApplication.Instance.Variables["DVip"] as DVip;
		int vipLevel = vv.VipLevel;
		// Two-digit VIP levels use one sprite per digit, so level 12 shows "vipshuzi-1" and
		// "vipshuzi-2". Levels below 10 hide child "2" and show the whole number in child "1".
		if (vipLevel>=10) {

			vipNow.FindChild("1").GetComponent<UISprite>().spriteName= "vipshuzi-"+vipLevel.ToString().Substring(0,1);
			vipNow.FindChild("2").GetComponent<UISprite>().spriteName= "vipshuzi-"+vipLevel.ToString().Substring(1,1);
		} else {
			vipNow.FindChild("2").gameObject.SetActive(false);
			vipNow.FindChild("1").GetComponent<UISprite>().spriteName= "vipshuzi-"+vipLevel.ToString();

		}
		kingName.text = playerProfile.NickName_K;
		kingFightForceLabel.text=K0Util.getKingFightForce().ToString();//战斗力
		
		int kingLv =playerProfile.Level_K;
		double curExp = playerProfile.CurExp;
		float exp1=0;//上一等级到下一等级的经验
		float exp2=0;//上一等级的经验
		// Level 1 keeps exp2 at 0. Higher levels take Exp2 from the previous level's spec as the
		// experience already counted before this level.
		if(kingLv > 1){//已经取到了特定等级的经验，刚好1级没有配置
			IPlayer player = FennoDexApplication.getSpecItem<IPlayer>((kingLv-1).ToString());//取得上一等级的配置
			exp2=player.Exp2;
		}
		IPlayer player2 = FennoDexApplication.getSpecItem<IPlayer>(kingLv.ToString());
		exp1=player2.Exp1;
		
		// Progress is the experience gained within this level divided by this level's span.
		// Example: curExp 1500, exp2 1000, exp1 2000 gives 500 / 2000 = 0.25, and the labels show
		// 500 and 2000.
		kingExpBar.value=(float)(curExp-exp2)/exp1;//进度条比较数
		kingLevel.text = kingLv.ToString();
		curLevelExp.text = (curExp-exp2).ToString();
		needExp.text = exp1.ToString();

		createKing();
	}

	private void createKing(){

		// Removes the old avatar at once, not at the end of the frame, so only one avatar sits
		// under the anchor before the new one is added.
		if(avatorTrans1.childCount != 0){
			Object.DestroyImmediate(avatorTrans1.GetChild(0).gameObject);
		}
		
		GameObject obj = Object.Instantiate(avatorPrefab1) as GameObject;
		
		LuaUtil.initGameObject(obj,avatorTrans1,null);
		kingAvatorCtrl = obj.GetComponent<UIKingdomController>();
		// The avatar gets the view camera, the current kingdom data, the idle animation at index
		// 1, and a right-facing turn.
		kingAvatorCtrl.refCameraTrans=viewCamera.transform;
		kingAvatorCtrl.setData(kingdom);
		kingAvatorCtrl.setBaseAnimation("idle", 1);
		kingAvatorCtrl.turnRight();
	}
	
	void initKingdomInfo(){
		List<DDungeon> dungeonList = FennoDexApplication.Instance.Variables["DungeonList"] as List<DDungeon>;
		List<DHero> heroTeamList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
		List<DHero> heroBagList = FennoDexApplication.Instance.Variables["HeroBagList"] as List<DHero>;
		List<DBuilding> buildingTeamList = FennoDexApplication.Instance.Variables["BuildingList"] as List<DBuilding>;
		DCity city = FennoDexApplication.Instance.Variables["DCity"] as DCity;
		
		dungeonNum.text = dungeonList.Count.ToString();
		buildingNum.text = buildingTeamList.Count.ToString();
		lvMax.text = playerProfile.Level_K.ToString();
		// The shown player ID is the "account" string saved in PlayerPrefs, not a field of the
		// profile.
		playerId.text = PlayerPrefs.GetString("account");
		bagHeroNum.text = heroBagList.Count.ToString();
		heroNum.text = heroTeamList.Count.ToString();
		// A ranking of 0 means unranked and is shown as "--".
		if(kingdom.DungeonRanking==0){
			myRank.text= "--";
		}else{
			myRank.text= kingdom.DungeonRanking.ToString();
		}
		// Shows five heroes for each fight dungeon; for example, 3 dungeons display 15.
		fightHero.text = (city.FightDungeon.Count*5).ToString();
	}
	
	void initKingEquips(){
		foreach(DEquip equip in kingdom.EquipList){
			IEquip equipInfo = FennoDexApplication.getSpecItem<IEquip>(equip.RefId);
			
			var equipAnchor = null as Transform;
			// Maps equipment Type to a slot: 4 head, 5 upper body, 6 lower body, 1 first hand. Any
			// other type goes to the second-hand anchor.
			if(equipInfo.Type == 4){
				equipAnchor = headEquipAnchor;
			}else if(equipInfo.Type == 5){
				equipAnchor = upbodyEquipAnchor;
			}else if(equipInfo.Type == 6){
				equipAnchor = downbodyEquipAnchor;
			}else if(equipInfo.Type == 1){
				equipAnchor = firstHandEquipAnchor;
			}else{
				equipAnchor = secondHandEquipAnchor;
			}
			
			// Reuses the icon already under the anchor, if any, so repeated calls refresh icons
			// instead of stacking new ones.
			GameObject icon = null;
			if(equipAnchor.childCount>0){
				icon = equipAnchor.GetChild(0).gameObject;
			}
			if(icon == null){
				icon = GameObject.Instantiate(equipIconPrefab) as GameObject;
				LuaUtil.initGameObject(icon,equipAnchor,equipInfo.Id);
			}
			UIItemController ctrl = icon.GetComponent<UIItemController>();
			ctrl.InitItem(equipInfo.Id);
		}
		
		// Pushes the kingdom into the avatar again after the equip icons are updated.
		kingAvatorCtrl.setData(kingdom);
	}
	
	void initKingBattleProperty(){
		float[] kingBP = K0Util.getKingBattleProperty();
		// Drops index 3 so the remaining four values line up with the four labels.
		kingBP = new float[]{kingBP[0],kingBP[1],kingBP[2],kingBP[4]};
		for(int i=0; i<battlePropretyLabels.Length;i++){
			UILabel lab = battlePropretyLabels[i];
			// Values are truncated, not rounded; 12.9 shows as 12.
			lab.text = ((int)kingBP[i]).ToString();
		}
	}
	
	/// <summary>
	/// Kingdom skills override spec skills starting at index 2, so the first two spec skills always
	/// stay. The string "null", null and empty are treated as no skill. A copy of the spec array is
	/// changed.
	/// </summary>
	void initSkill(){
		string[] kingdomSkillList = (string[])kingSpec.SkillIdList.Clone();
		
		for(int i=0; i<kingdom.SkillList.Count;i++){
			if(kingdom.SkillList[i] != "null" && kingdom.SkillList[i] != null 
			   && kingdom.SkillList[i] != string.Empty){
				kingdomSkillList[i+2] = kingdom.SkillList[i];
			}
		}
		
		// The first call creates one item per skill. Later calls reuse the grid children by index,
		// which expects as many children as there are skills.
		if(skillGrid.childCount == 0){
			for(int i=0; i<kingdomSkillList.Length; i++){
				GameObject obj = GameObject.Instantiate(kingDetailSkillItem) as GameObject;
				LuaUtil.initGameObject(obj,skillGrid,null);
				UIKingDetailSkillIconController ctrl = obj.GetComponent<UIKingDetailSkillIconController>();
				ISkill skillInfo = FennoDexApplication.getSpecItem<ISkill>(kingdomSkillList[i]);
				ctrl.setInfo(skillInfo);
			}
		}else{
			for(int i=0; i<kingdomSkillList.Length; i++){
				GameObject obj = skillGrid.GetChild(i).gameObject;
				UIKingDetailSkillIconController ctrl = obj.GetComponent<UIKingDetailSkillIconController>();
				ISkill skillInfo = FennoDexApplication.getSpecItem<ISkill>(kingdomSkillList[i]);
				ctrl.setInfo(skillInfo);
			}
		}
	}

	private void refreshKing(){
		// The "kingEquipMod" flag is removed before reloading, so each flag set causes exactly one
		// full reload. Without the flag, only the avatar is rebuilt.
		if (FennoDexApplication.Instance.Variables.ContainsKey ("kingEquipMod")) {
			
			FennoDexApplication.Instance.Variables.Remove("kingEquipMod");

			playerProfile=FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
			kingdom=FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;//系统已经拿到了
			kingSpec=FennoDexApplication.getSpecItem<IKingdom>("kingdom-"+kingdom.KingdomImage);

			initKingInfo();
			initKingdomInfo();
			initKingEquips();
			initKingBattleProperty();
			initSkill();

		}else{
			createKing();
		}
	}

	public void createGitf(){
		GameObject giftClick =null;
		// Creates the gift popup once and reuses it afterwards. Its collider is stored for Update,
		// the controller gets this panel, and the popup starts hidden.
		if (giftAnchor.childCount==0) {
			giftClick = Object.Instantiate(giftObj) as GameObject;
			LuaUtil.initGameObject(giftClick, giftAnchor, null);
		} else {
			giftClick = giftAnchor.GetChild(0).gameObject;
		}
		UIGiftController giftCtrl =giftClick.GetComponent<UIGiftController>();

		//拿到box collider
		giftBox = giftCtrl.GetComponent<BoxCollider>();

		giftCtrl.setData(this);

		giftClick.SetActive(false);
	}

	public void initGift(){

		if(giftAnchor.childCount == 0){
			createGitf();
		}
		GameObject giftClick =giftAnchor.GetChild(0).gameObject;
		// Works as a toggle. Closing the popup re-reads the kingdom, rebuilds the avatar and
		// refreshes battle properties, since the gift may have changed them. Opening it destroys
		// the avatar.
		if (giftClick.activeSelf) {
			giftClick.SetActive(false);
			kingdom=FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;//系统已经拿到了
			
			createKing();
			initKingBattleProperty();
			return;
		} else {
			giftClick.SetActive(true);
			if(avatorTrans1.childCount != 0){
				Object.DestroyImmediate(avatorTrans1.GetChild(0).gameObject);
			}
		}
	}

	public void createTitleItem(){
		Dictionary<string,object>.KeyCollection keyc = FennoDexApplication.getSpecKeys<IKingTitle>();

		bag=FennoDexApplication.Instance.Variables["DBag"] as DBag;//系统已经拿到了

		// With no owned-title list, no title items are built or refreshed.
		if(bag.HaveTitleList == null){
			return;
		}

		// Each title gets a state: 2 for the current title, 1 for other owned titles, 0 for spec
		// titles not owned. Example: current "t1", owned {t1, t2}, spec {t1, t2, t3} gives t1:2,
		// t2:1, t3:0.
		IDictionary<string,int> countTitles= new Dictionary<string,int>();//计数

		if(kingdom.CurTitle!=null && kingdom.CurTitle!=string.Empty){
			countTitles.Add(kingdom.CurTitle,2);
		}
		foreach(string keys in bag.HaveTitleList.Keys){
			if(kingdom.CurTitle!=keys){
				countTitles.Add(keys,1);
			}
		}
		foreach(string keyc2 in keyc){
			if(!countTitles.ContainsKey(keyc2)){
				countTitles.Add(keyc2,0);
			}
		}

		foreach(KeyValuePair<string,int> keys in countTitles){
			GameObject titleClick =null;
			// Looks items up by a child name equal to the title key; an item is reused only when
			// its object carries that name.
			if (titleAnchor.FindChild(keys.Key)==null) {
				titleClick = Object.Instantiate(titleObj) as GameObject;
				LuaUtil.initGameObject(titleClick, titleAnchor,keys.Key);
			} else {
				titleClick = titleAnchor.FindChild(keys.Key).gameObject;
			}
			UIKingTitleItemController titleCtrl =titleClick.GetComponent<UIKingTitleItemController>();
			titleCtrl.setData(this,bag,keys.Key,keys.Value);
		}
	}

	public void initTitle(){

		// Same toggle as initGift, applied to the title panel: closing rebuilds the avatar and
		// battle properties, opening destroys the avatar.
		if(titleGob.activeSelf){
			titleGob.SetActive(false);
			kingdom=FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;//系统已经拿到了
			
			createKing();
			initKingBattleProperty();
			return;
		} else {
			titleGob.SetActive(true);
			if(avatorTrans1.childCount != 0){
				Object.DestroyImmediate(avatorTrans1.GetChild(0).gameObject);
			}
		}

	}

	public void changeCurTitleItemCtrl(UIKingTitleItemController ctrl){
		// The previous selection goes back to state 1 and the new one becomes 2, the same codes
		// createTitleItem uses. Passing the current item again leaves it in state 2.
		if (curTitle == null) {
			ctrl.changeState(2);
			curTitle = ctrl;
		} else {
			curTitle.changeState(1);
			ctrl.changeState(2);
			curTitle = ctrl;
		}
	}

	void Update(){

		// Runs every frame while the left button is held, but acts only when the ray from the UI
		// camera hits some collider.
		if(Input.GetMouseButton(0)) {
			RaycastHit hit;
			//单位射线
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);
			//发射射线
			if(Physics.Raycast(ray, out hit) == true) {    
				//得到射线碰撞点  
				Vector3 coll = hit.point;
				//点击礼包区域以外时关闭礼包
				if(!new Rect (giftBox.bounds.min.x, giftBox.bounds.min.y, 
				             giftBox.bounds.max.x-giftBox.bounds.min.x, giftBox.bounds.max.y-giftBox.bounds.min.y).Contains(coll)) {
					if(giftAnchor.GetChild(0).gameObject.activeSelf){
						giftAnchor.GetChild(0).gameObject.SetActive(false);
						createKing();
					}
				} 
			}
		}

		
	}

	void OnEnable(){
		// Init has not run yet, so there is nothing to refresh.
		if (!this.isInited) {
			return;
		}
		// Skips the refresh while the gift or title popup is open, because the avatar is meant to
		// stay destroyed until the popup closes.
		if (giftAnchor.childCount != 0) {
			GameObject giftClick =giftAnchor.GetChild(0).gameObject;
			if(giftClick.activeSelf || titleGob.activeSelf){
				return;
			}
			refreshKing ();
		} else if (titleGob.activeSelf) {
			return;
		} else {
			refreshKing ();
		}
	}

}
