/*
 * Drives the wild-adventure scene, where a carriage and hero party travel over a scrolling
 * background until they meet a monster or a chest. Start builds the overlay UI, picks the
 * background and carriage decorations from the current wild level, spawns up to five heroes and
 * restores any encounter already saved in the DFoodCity record. Update attaches shadows once the
 * hero and monster avatars finish loading, and sends taps on the chest or monster on to their
 * handlers. Chest animation events come back through handleEvent, which either spawns the guarding
 * monster or posts an end-of-layer request whose reply updates player data and calls refresh to
 * start the carriage moving again.
 */
using UnityEngine;
using System.Collections.Generic;
using com.model.thrift.game;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.UI;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using LitJson;
using FennoDex.Application;
using com.model.bean.game.spec;


public class WildAdventureSceneController : SceneController {

	//记录野外界面的对象
	private GameObject uiWildAdventureObj;

	[SerializeField]
	public WildAdventureCameraController cameraIns;
	[SerializeField]
	public Animator CarriageAni;
	private Animator chestAni;
	[SerializeField]
	public GameObject effect1;
	[SerializeField]
	public GameObject monster;
	[SerializeField]
	public GameObject yellowArrow;
	[SerializeField]
	public GameObject chest;
	[SerializeField]
	public Transform guai;

	//加载背景
	[SerializeField]
	public GameObject[] BGArr;
	private GameObject bg;

	[SerializeField]
	public GameObject h1;
	[SerializeField]
	public GameObject h2;
	[SerializeField]
	public GameObject h3;
	[SerializeField]
	public GameObject h4;
	//加载怪物
	[SerializeField]
	public GameObject monsterPrefab;
	[SerializeField]
	public Transform monsterAnchor;
	private UIMonsterController monsterCtrl;
	private bool isCreateHero;
	private string monsterId;


	//加载英雄
	[SerializeField]
	public GameObject heroPrefab;
	[SerializeField]
	public Transform heroGrid;
	/// <summary>
	/// Heroes spawned in Start, at most five; refresh and the encounter methods switch all of them
	/// between walk and idle together.
	/// </summary>
	private List<HeroController> heListCtrl = new List<HeroController>();
	[SerializeField]
	public GameObject yingzi;
	[SerializeField]
	public GameObject monsterYingzi;
	//野外哪种状态(怪物状态:2,宝箱状态:1)
	int wildState;
	GameObject box;
	private GameObject arrow1;
	private GameObject arrow2;
	private bool isCreateMonster;

	public UIWildAdventureController wildAdventureUI {
		get;
		set;
	}

	private bool isRun;

	public IFoodWildLevel lv {
		get;
		set;
	}

	/// <summary>
	/// Scroll speeds captured in Start, in the same order GetComponentsInChildren returns them, so
	/// refresh can restore speed i to controller i after an encounter has set them to zero.
	/// </summary>
	List<float> speedLit = new List<float>();

	private ScrollBackgroundController[] scrollBGCtrl;

	//怪物动画传地图的数据
	public void setCurrentWildStateMethod(int n){
		wildState = n;
	}
	public int getCurrentWildStateMethod(){
		return wildState;
	}
	public Transform refCameraTrans;
	public List<DHero> heroList {
		get;
		set;
	}
	// Use this for initialization
	void Start () {

		UIMainController.Instance.gameObject.SetActive(false);

		uiWildAdventureObj = UINode.create("WildAdventure", "UIWildAdventureScene", UIManager.Instance.uiMainAttach);

		LuaUtil.initGameObject(uiWildAdventureObj, UIManager.Instance.uiMainAttach, "UIWildAdventureScene");

		wildAdventureUI = uiWildAdventureObj.GetComponent<UIWildAdventureController>();


		CarriageAni.Play("walk");
		cameraIns.init();

		//调整镜位 begin
        tk2dCamera camera = cameraIns.tkCamera;
        Vector2 targetResolution = camera.TargetResolution;
        // Scales pixels-per-meter to a 1136-pixel-wide design, e.g. a 2272-wide target resolution
        // gives 2.
        float ppm = targetResolution.x / 1136;
        camera.CameraSettings.orthographicPixelsPerMeter = ppm;
		//调整镜位 end

		AudioManager.instance.playMusic("backGroundMusic", 1f);

		DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		DFoodCity foodcity = FennoDexApplication.Instance.Variables["DFoodCity"] as DFoodCity;

		IFoodWildLevel level = FennoDexApplication.getSpecItem<IFoodWildLevel>(foodcity.WildLevel);
	
	
		//当玩家没有探索过此野区时，显示默认的背景图
		if (level == null || level.CarriageState <= 1) {
			h1.gameObject.SetActive (false);
			h2.gameObject.SetActive (false);
			h3.gameObject.SetActive (false);
			h4.gameObject.SetActive (false);
		}
		// CarriageState picks the decorations: 2 to 4 light h1, h1–h2 and h1–h3, while 5 to 8
		// light h4 plus the same progression (5 is h4 alone, 8 is all four); values above 8 leave
		// the objects unchanged.
		if (level != null) {
		if(level.CarriageState==2){
			h1.gameObject.SetActive(true);
			h2.gameObject.SetActive(false);
			h3.gameObject.SetActive(false);
			h4.gameObject.SetActive(false);
		}
		if(level.CarriageState==3){
			h1.gameObject.SetActive(true);
			h2.gameObject.SetActive(true);
			h3.gameObject.SetActive(false);
			h4.gameObject.SetActive(false);

		}
		if(level.CarriageState==4){
			h1.gameObject.SetActive(true);
			h2.gameObject.SetActive(true);
			h3.gameObject.SetActive(true);
			h4.gameObject.SetActive(false);
		}
		if(level.CarriageState==5){
			h1.gameObject.SetActive(false);
			h2.gameObject.SetActive(false);
			h3.gameObject.SetActive(false);
			h4.gameObject.SetActive(true);
		}
		if(level.CarriageState==6){
			h1.gameObject.SetActive(true);
			h2.gameObject.SetActive(false);
			h3.gameObject.SetActive(false);
			h4.gameObject.SetActive(true);
		}
		if(level.CarriageState==7){
			h1.gameObject.SetActive(true);
			h2.gameObject.SetActive(true);
			h3.gameObject.SetActive(false);
			h4.gameObject.SetActive(true);
		}
		if(level.CarriageState==8){
			h1.gameObject.SetActive(true);
			h2.gameObject.SetActive(true);
			h3.gameObject.SetActive(true);
			h4.gameObject.SetActive(true);
		}
		}


		// With no WildLevel yet, the background comes from the 1-based current_attribute, so
		// attribute 3 shows BGArr[2]; the loops to index 4 need BGArr to hold at least five
		// entries.
		if(string.IsNullOrEmpty(foodcity.WildLevel)){
			int attribute=(int)FennoDexApplication.Instance.Variables["current_attribute"];
			for (int i=0; i<=4; i++){
				BGArr[i].SetActive(false);
			}
			BGArr[attribute-1].SetActive(true);
			bg = BGArr[attribute-1];
			}
		else{
			level= LuaUtil.getNowFoodWildLevel();
			// The level Id is dash-separated like the "wild-<attribute>-1" key built in
			// happenedMeetSth, so the second part chooses the background, e.g. "wild-3-2" gives
			// index 2.
			string[] strArr = level.Id.Split('-');
				string cost = strArr[1];

				int costint = int.Parse (cost) - 1;

				for (int i=0; i<=4; i++){
					BGArr[i].SetActive(false);
				}
				BGArr[costint].SetActive(true);
				bg = BGArr[costint];
			}

		// Speeds are saved from the chosen background before any encounter below sets them to
		// zero, so speedLit always holds the moving speeds.
		scrollBGCtrl = bg.GetComponentsInChildren<ScrollBackgroundController>();
		for(int i=0;i<scrollBGCtrl.Length;i++){
			speedLit.Add(scrollBGCtrl[i].speed);
		}

		heroList = FennoDexApplication.Instance.Variables ["HeroList"] as List<DHero>;
		// Returning here skips the saved-encounter restore and leaves isRun false, so refresh does
		// nothing for the rest of this scene.
		if(heroList.Count == 0){
			//支援英雄位为0   
			return;
		}
		// Both branches spawn min(count, 5) heroes, placing hero i under heroGrid child i, so
		// heroGrid needs at least five children.
		if(heroList.Count < 5){
			for(int i = 0;i < heroList.Count;i++){
				GameObject heroObj = (GameObject)Instantiate(heroPrefab);
				LuaUtil.initGameObject(heroObj,heroGrid.transform.GetChild(i),null);
				HeroController hc = heroObj.GetComponent<HeroController>();

				hc.refCameraTrans = refCameraTrans;

				hc.setData(heroList[i]);
				hc.turnLeft();
				hc.setBaseAnimation("walk", 1f);

				heListCtrl.Add(hc);
			}
		}else{
			for(int i=0;i<=4;i++){
				GameObject heroObj = (GameObject)Instantiate(heroPrefab);
				LuaUtil.initGameObject(heroObj,heroGrid.transform.GetChild(i),null);
				HeroController hc = heroObj.GetComponent<HeroController>();


				hc.refCameraTrans = refCameraTrans;
				hc.setData(heroList[i]);
				hc.turnLeft();
				hc.setBaseAnimation("walk", 1f);

				heListCtrl.Add(hc);
			}
		}
		// Lets Update add a shadow under each hero once its avatar reports Loaded.
		isCreateHero=true;
		//机制一
		if (foodcity.WildType == 1) {
			//背景停止滚动
			scrollBGCtrl = bg.GetComponentsInChildren<ScrollBackgroundController>();
			foreach(ScrollBackgroundController scs in scrollBGCtrl){
				scs.speed=0;
				}

			//在当前层会发生遇到，根据之前保存的怪物信息生成相应的怪物
			happenedMeetMonster(foodcity.WildMonsterId);
			//保存一下野区怪物的id
			LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "current_monsterId", foodcity.WildMonsterId);
			// WildType 1 means an encounter is pending: the monster saved in WildMonsterId is
			// rebuilt and the meet button stays disabled until refresh enables it again.
			wildAdventureUI.happenedMeetBtn.isEnabled=false;
			
		}
//机制二
		if (foodcity.WildType == 2) {

			scrollBGCtrl = bg.GetComponentsInChildren<ScrollBackgroundController>();
			foreach(ScrollBackgroundController scs in scrollBGCtrl){
				scs.speed=0;
			}
			happenedMeetChest();
			wildAdventureUI.happenedMeetBtn.isEnabled=false;
		}
		// Set last, so refresh only acts once Start has fully built the scene.
		isRun=true;
	}
	
	// Update is called once per frame
	void Update () {
		// Polls each frame until the monster avatar loads; then it faces right, idles and gets a
		// shadow under its "ae-3" part. A missing controller just clears the flag.
		if(isCreateMonster){
			if(monsterCtrl != null){

				bool created = false;

				if(monsterCtrl.Loaded){
					created = true;

					monsterCtrl.turnRight();
					monsterCtrl.setBaseAnimation("idle", 1);
					GameObject yingziObj = (GameObject)Instantiate(monsterYingzi);
					LuaUtil.initGameObject(yingziObj,monsterCtrl.avatorCtrl.getComponent("ae-3").transform,null);
				}

				if(created){
					isCreateMonster = false;
				}

			}else{
				isCreateMonster = false;
			}
		}

		GameObject go;
		// Tapping the chest plays its opening animation, and tapping the monster pushes a
		// Game.PopUI event that opens UICombatLevels for a wild PvE battle.
		if(checkClick(cameraIns.unityCamera,out go)){
			string tag = go.tag;
			if(tag.Equals("chest")){
				clickBox();
			}
			if(tag.Equals("monster")){
				GameEvent eve = LuaUtil.createGameEvent ("Game.PopUI");
				eve.Param.Add ("uiName", "UICombatLevels");
				eve.Param.Add ("bundleName", "WildAdventure");
				eve.Param.Add ("param", WorldWildType.BT_PVE_Wild);

				EventManager.Instance.pushEvent (eve, FennoDexApplication.Instance.gameObject);
			}
		}
		// Adds a shadow under the "ae-6" part of every hero loaded in this frame; the flag clears
		// as soon as at least one hero has loaded.
		if(isCreateHero){
			if(heListCtrl != null){
				bool created = false;
				for(int i = 0;i < heListCtrl.Count;i++){
					if(heListCtrl[i].Loaded){
						created = true;
						GameObject yingziObj = (GameObject)Instantiate(yingzi);
						LuaUtil.initGameObject(yingziObj,heListCtrl[i].avatorCtrl.getComponent("ae-6").transform,null);
					}
				}

				if(created){
					isCreateHero = false;
				}
			}else{
				isCreateHero = false;
			}
		}
	}
	//重写父类的OnDestory方法
	protected override void OnDestroy(){
		base.OnDestroy();
		// The UI was created under UIManager's main attach point rather than under this scene, so
		// it must be destroyed here explicitly.
		if (wildAdventureUI != null) {
			Destroy(wildAdventureUI.gameObject);
		}
	}

	/// <summary>
	/// 播放宝箱动画
	/// </summary>
	/// <param name="name">Name.</param>
	public void playAnimation(string name){
		// Needs chestAni, which is set only when happenedMeetChest instantiates a chest.
		chestAni.enabled = true;
		chestAni.speed = 1f;

		chestAni.Play(name);

	}
	/// <summary>
	/// Called by the chest animator's AnimationEventListener: "over" adds a second arrow at guai,
	/// and "over1" finishes the chest.
	/// </summary>
	public void handleEvent(string eve){
		if(eve.Equals("over")){
			arrow2 = (GameObject)Instantiate(yellowArrow);
			LuaUtil.initGameObject(arrow2,guai,"jiantou");
		}
		if(eve.Equals("over1")){
			//处理获取奖励的逻辑
	DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
			DFoodCity foodcity = FennoDexApplication.Instance.Variables["DFoodCity"] as DFoodCity;

			// For WildType 1 the chest leads on to the monster saved by happenedMeetSth; any other
			// type closes the layer through the server.
			if (foodcity.WildType == 1) {
				Destroy(box);
				Destroy(arrow2);
				//处理怪物逻辑
				IFoodWildLevel level = FennoDexApplication.getSpecItem<IFoodWildLevel>(foodcity.WildLevel);
				happenedMeetMonster(monsterId);
			}else{
				
				// Reports the layer as finished with BattleResult 1; the waiting indicator stays
				// up until handleHttpMessage1 hides it.
				HttpRequest request = HttpRequest.createInstance (typeof(MFoodWildBattle));
				request.HandleMessage = handleHttpMessage1;
				MFoodWildBattle requestData = request.RequestData as MFoodWildBattle;
				requestData.OpType = MFoodWildBattleConstants.END_ONCE_LEVEL;
				requestData.BattleResult = 1;
				
				HttpTransport.Instance.post (request);
				
				UIManager.waiting.show ();
				
				
			}
			 
		}
	}

	 /// <summary>
	 /// Writes the returned food city and each non-null award list into player data, then refreshes
	 /// resources before resetting the scene.
	 /// </summary>
	 void handleHttpMessage1(IRequest req) {
		MFoodWildBattle responseData = MessageUtil.getResponseData (req) as MFoodWildBattle;
		K0Util.instance.updatePlayerData(responseData.ResFoodCity);

		if (responseData.Award != null) {
			if (responseData.Award.PlayerProfile != null) {
				K0Util.instance.updatePlayerData (responseData.Award.PlayerProfile);
			}
			if (responseData.Award.EquipChipList != null) {
				K0Util.instance.updatePlayerDataList("EquipChipList",responseData.Award.EquipChipList);
			}
			if (responseData.Award.EquipList != null) {
				K0Util.instance.updatePlayerDataList("EquipList",responseData.Award.EquipList);
			}
			if (responseData.Award.GemList != null) {
				K0Util.instance.updatePlayerDataList("GemList",responseData.Award.GemList);
			}
			if (responseData.Award.MedicaList != null) {
				K0Util.instance.updatePlayerDataList("MedicaList",responseData.Award.MedicaList);
			}
			if (responseData.Award.PropList != null) {
				K0Util.instance.updatePlayerDataList("PropList",responseData.Award.PropList);
			}
			if (responseData.Award.HeroChipList != null) {
				K0Util.instance.updatePlayerDataList("HeroChipList", responseData.Award.HeroChipList);
			}
			if (responseData.Award.BagHeroList != null) {
				K0Util.instance.updatePlayerDataList("HeroBagList", responseData.Award.BagHeroList);
			}
			if (responseData.Award.BagProfile != null) {
				K0Util.instance.updatePlayerData(responseData.Award.BagProfile);
			}
		}
		UIMainController.Instance.updateRes ();
		K0Util.instance.checkMessageExtension (responseData);

		// The server's WildState is stored here; when it equals 1, the returned hero list is also
		// saved.
		setCurrentWildStateMethod(responseData.WildState);
		if (responseData.WildState == 1) {
			K0Util.instance.updatePlayerData (responseData.ResHeroList);
		}
		// refresh runs before the award lookup, so the scene is already moving again when the
		// reward popup appears.
		refresh ();


		// The newest award is the last entry of WildAwardList, a comma-separated list passed as a
		// whole to collectAward; the list must not be empty.
		string award =responseData.ResFoodCity.WildAwardList[responseData.ResFoodCity.WildAwardList.Count-1];
		string[] awardArray=award.Split(',');
		
		LuaUtil.collectAward (awardArray,1);
		
		UIManager.waiting.hide ();
	}

	/// <summary>
	/// 遇到东西（怪物和宝箱）
	/// </summary>
	/// <param name="monsterId">Monster identifier.</param>
	public void happenedMeetSth(string monsterId){
		scrollBGCtrl = bg.GetComponentsInChildren<ScrollBackgroundController>();
		foreach(ScrollBackgroundController scs in scrollBGCtrl){
			scs.speed=0;
		}

		// Kept so that a chest's "over1" event can later spawn this same monster.
		this.monsterId=monsterId;
			DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
			DFoodCity foodcity = FennoDexApplication.Instance.Variables["DFoodCity"] as DFoodCity;

		if(string.IsNullOrEmpty(foodcity.WildLevel)){
			int attribute=(int)FennoDexApplication.Instance.Variables["current_attribute"];
			// Before any level has been explored, the first layer of the current attribute
			// decides: MonsterOdds 1 gives a monster, any other value a chest.
			IFoodWildLevel level = FennoDexApplication.getSpecItem<IFoodWildLevel>("wild-"+attribute.ToString()+"-1");
			if (level.MonsterOdds==1){
			happenedMeetMonster(monsterId);
		}
		else{
			happenedMeetChest();
		}

		}else{
			lv= LuaUtil.getNowFoodWildLevel();
			if(lv.MonsterOdds==1){
				happenedMeetMonster(monsterId);
			}else{
				//创建宝箱
				happenedMeetChest();
			}
			
		}




	}
	/// <summary>
	/// 野区内遇到怪物后的表现
	/// </summary>
	/// <param name="monsterId">Monster identifier.</param>
	public void happenedMeetMonster(string monsterId){
		//背景上出现要打的怪物

		GameObject eff1 = (GameObject)Instantiate(effect1);
		LuaUtil.initGameObject(eff1,guai,"effect1");
		//创建怪物
		IMonster monsterS = FennoDexApplication.getSpecItem<IMonster>(monsterId);
		// Replaces the inspector-assigned monster reference with the new instance; its "monster"
		// tag is what Update checks for on a tap.
		monster = (GameObject)Instantiate (monsterPrefab);
		monster.tag = "monster";
		// A trigger box 90 wide and 200 tall, centred 90 units up, gives the tap raycast something
		// to hit on the monster.
		monster.gameObject.AddComponent<BoxCollider> ();
		monster.gameObject.GetComponent<BoxCollider> ().isTrigger = true;
		monster.gameObject.GetComponent<BoxCollider> ().center = new Vector3 (0, 90, 0);
		monster.gameObject.GetComponent<BoxCollider> ().size = new Vector3 (90, 200, 1);
		LuaUtil.initGameObject(monster,monsterAnchor,monsterS.Id);
		monsterCtrl = monster.GetComponent<UIMonsterController>();
		monsterCtrl.refCameraTrans = refCameraTrans;

		monsterCtrl.setData(monsterS);

		// Hands shadow setup to Update, because the avatar may not be loaded yet.
		isCreateMonster=true;
		//马车动画调整。只要有对象出现。马车停下来
		CarriageAni.Play("idle");

		foreach(HeroController hero in heListCtrl){
			hero.setBaseAnimation("idle",1);
		}

		// arrow1 is created only while none exists; refresh destroys it, so each new encounter
		// gets one arrow.
		if (arrow1 == null) {
			arrow1 = (GameObject)Instantiate(yellowArrow);
			LuaUtil.initGameObject(arrow1,guai,"jiantou");
		}else{
			return;
		}

	}

	/// <summary>
	///  玩家点击宝箱
	/// </summary>
	public void clickBox(){

		playAnimation("Scene-baoxiang-dianjiAnimation");

	}
	/// <summary>
	/// 野区内遇到宝箱后的表现
	/// </summary>
	public void happenedMeetChest(){
		// An existing "chest" child under guai is reused, and then chestAni keeps the animator
		// from when it was first created.
		if(!guai.transform.FindChild("chest")){
			box=(GameObject)Instantiate(chest);
			LuaUtil.initGameObject(box,guai,"chest");
			chestAni = box.transform.GetChild(0).GetComponent<Animator>();
			playAnimation("Scene-baoxiang-chuxianAnimation");
		}

		// Re-wires the animation callback every time so chest events always reach handleEvent.
		chestAni.gameObject.GetComponent<AnimationEventListener>().callback=handleEvent;
		
		CarriageAni.Play("idle");
		foreach(HeroController hero in heListCtrl){
			hero.setBaseAnimation("idle",1);
		}

		

	}

	//重写父类的blurScreen方法
	public override void blurScreen(RenderTexture rt) {
		// Redirects the scene camera into the given texture for the blur effect; clearBlur sends
		// it back to the screen.
		cameraObject.GetComponent<Camera>().targetTexture = rt;
	}
	//重写父类的clearBlue方法
	public override void clearBlur() {
		cameraObject.GetComponent<Camera>().targetTexture = null;
	}

	/// <summary>
	/// 刷新野区界面
	/// </summary>
	public void refresh(){
		// Resets the scene after an encounter: removes the chest and arrows, restores the scroll
		// speeds, walks the carriage and heroes, and enables the meet button again.
		if(isRun){
			if (box != null) {
				Destroy(box.gameObject);
			}
			if(arrow1 != null){
				Destroy(arrow1.gameObject);
			}
			if(arrow2 != null){
				Destroy(arrow2.gameObject);
			}

			// Restores by index from speedLit, so the set of scroll controllers under bg must
			// match the one captured in Start.
			scrollBGCtrl = bg.GetComponentsInChildren<ScrollBackgroundController>();
			for(int i=0;i<scrollBGCtrl.Length;i++){
				scrollBGCtrl[i].speed = speedLit[i];
			}
			//馬車動畫
			CarriageAni.Play("walk");
			//判断一下车厢动画变化  foodcity.WildLevel
			DFoodCity foodcity = FennoDexApplication.Instance.Variables["DFoodCity"] as DFoodCity;
			// Carriage decorations follow the updated WildLevel with the same mapping used in
			// Start.
			IFoodWildLevel nextLevel = FennoDexApplication.getSpecItem<IFoodWildLevel>(foodcity.WildLevel);
			
			if (nextLevel.CarriageState <= 1) {
				h1.gameObject.SetActive (false);
				h2.gameObject.SetActive (false);
				h3.gameObject.SetActive (false);
				h4.gameObject.SetActive (false);
			}
			if(nextLevel.CarriageState==2){
				h1.gameObject.SetActive(true);
				h2.gameObject.SetActive(false);
				h3.gameObject.SetActive(false);
				h4.gameObject.SetActive(false);
			}
			if(nextLevel.CarriageState==3){
				h1.gameObject.SetActive(true);
				h2.gameObject.SetActive(true);
				h3.gameObject.SetActive(false);
				h4.gameObject.SetActive(false);
				
			}
			if(nextLevel.CarriageState==4){
				h1.gameObject.SetActive(true);
				h2.gameObject.SetActive(true);
				h3.gameObject.SetActive(true);
				h4.gameObject.SetActive(false);
			}
			if(nextLevel.CarriageState==5){
				h1.gameObject.SetActive(false);
				h2.gameObject.SetActive(false);
				h3.gameObject.SetActive(false);
				h4.gameObject.SetActive(true);
			}
			if(nextLevel.CarriageState==6){
				h1.gameObject.SetActive(true);
				h2.gameObject.SetActive(false);
				h3.gameObject.SetActive(false);
				h4.gameObject.SetActive(true);
			}
			if(nextLevel.CarriageState==7){
				h1.gameObject.SetActive(true);
				h2.gameObject.SetActive(true);
				h3.gameObject.SetActive(false);
				h4.gameObject.SetActive(true);
			}
			if(nextLevel.CarriageState==8){
				h1.gameObject.SetActive(true);
				h2.gameObject.SetActive(true);
				h3.gameObject.SetActive(true);
				h4.gameObject.SetActive(true);
			}
			foreach(HeroController hero in heListCtrl){
				hero.setBaseAnimation("walk",1);
			}
			wildAdventureUI.happenedMeetBtn.isEnabled=true;

			IFoodWildLevel currentLevel = FennoDexApplication.getSpecItem<IFoodWildLevel>(foodcity.WildLevel);
			
			IFoodWildLevel lvl = LuaUtil.getNowFoodWildLevel();
			
			// The label shows the third Id part over a total layer count, e.g. "wild-2-4" with a
			// total of 10 reads "4/10".
			if(!string.IsNullOrEmpty(lvl.Id)){
				
				string[] strArr = nextLevel.Id.Split('-');
				string cost = strArr[1];
				string wj = strArr[2];
				//获取最大层数

					Dictionary<string, object>.ValueCollection values = FennoDexApplication.getAllSpecItem<IFoodWildLevel>();
					int maxLevelNum = 0;
					// maxLevelNum ends up as the Layer of the last LayerType 1 spec in enumeration
					// order, not a compared maximum.
					foreach (IFoodWildLevel foodWildLevel in values) {
						if (foodWildLevel.LayerType == 1)
						{
                            maxLevelNum = foodWildLevel.Layer;
						}
					}

                    wildAdventureUI.level.text = wj.ToString() + "/" + maxLevelNum.ToString();
			}


			wildAdventureUI.logLabel.text = string.Empty;

			JsonData config = FennoDexApplication.Instance.Config["string"] as JsonData;

			if (foodcity.WildAwardList != null ) {
				int size = currentLevel == null ? foodcity.WildAwardList.Count : currentLevel.Layer -1;
				string str = string.Empty;
				for(int i = size-1;i >= 0;i--){
					string strings = JsonUtil.getString("ui.explore.log",i+1) + " ";
					
					string awardStr = foodcity.WildAwardList[i];
					string[] awards = awardStr.Split(',');
					foreach (string award in awards) {
						strings = strings + wildAdventureUI.getItemName(config,award) + ",";
					}
					// Drops the comma left after the last item name.
					strings = strings.Remove(strings.Length-1);
					str = str +strings + "\n"; 
				}
				wildAdventureUI.logLabel.text = str;
			}
			// Re-arms the shadow pass for the heroes.
			isCreateHero=true;



		}
	}
}
