/*
 * Drives a hero detail panel built on NGUI widgets. It shows a hero's name, quality, dungeon,
 * element values, battle and secondary attributes, equipment icons, skills, fetters and an
 * experience bar, all read from FennoDexApplication's shared Variables and spec tables. init reads
 * a parameter dictionary and picks which button roots to show from its "reason" entry. It then
 * calls expBarUp, onRefreshList and expMedicaNum; onRefreshList rebuilds the equipment icons and
 * the 3D avatar. OnEnable re-reads the hero from the home or bag list once the controller is
 * initialised, and OnDisable destroys the icons and avatar so the next refresh creates them again.
 * Update runs the animated level-up bar in UpdateLv, hides the popups when the mouse is held
 * outside them, and picks the avatar's animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using FennoDex;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;


/// <summary>
/// Panel controller. Most public fields are scene references wired in the inspector, and every
/// method expects them to be set.
/// </summary>
public class UIHeroInfoController : UIController
{  
	public GameObject viewCamera;
	/// <summary>
	/// Found by path in init and used in Update to turn the mouse position into a ray.
	/// </summary>
	private Camera camera;
	public GameObject  elementRoot;
	public GameObject attributeRoot;
	/// <summary>
	/// Bounds of the exp popup area; a held mouse whose hit point falls outside it hides exp in
	/// Update.
	/// </summary>
	public BoxCollider collider;
	/// <summary>
	/// Together with twoAttributeButtonCollider, this marks the area where a held mouse leaves
	/// attributeUpon open.
	/// </summary>
	public BoxCollider twoAttributeCollider;
	public BoxCollider twoAttributeButtonCollider;
	public UIScrollView scroll;
	public GameObject equipRoot;

	public GameObject fuben;
	public GameObject attributeUpon;
	public GameObject exp;
	public GameObject ruzhuGameObj;
	public GameObject breakIcon;
	public GameObject heroStarUpIcon;
	public GameObject lvUpIconUp;
	public GameObject lvUpIconDown;
	public GameObject zuo;
	public GameObject you;
	public UILabel nameLabel;
	public UILabel exp1;
	public UILabel exp2;
	public UILabel exp3;
	public UILabel exp4;
	public UIButton exp1Button;
	public UIButton exp2Button;
	public UIButton exp3Button;
	public UIButton exp4Button;
	public UILabel daojishi;
	public UILabel curSkillPoint;

	public UISprite qualityStar;
	public UISprite qualityFrame;
	public UISprite qualityBackground1;
	public GameObject uiTips;
	public UISprite fitS;
	public UISprite jobS;
	public UISprite jiaoBiao;
	public UISprite core;
	public UILabel jiaji;
	public UILabel jiahao;
	public UILabel curLvUp;
	public UILabel addressContentL;
	public UILabel giftContentL;
	public UILabel dungeonName;
	public UILabel dungeonLayer;
	public UILabel fightForce;
	public UILabel curExp;
	public UILabel curNeedExp;
	public UISlider expBar;
	public Transform starRoot;
	public Transform avatorRoot;
	public UnityEngine.Object uptexiao;
	public UnityEngine.Object avatorPrefab;
	public UnityEngine.Object equipIconPrefab;
	public UnityEngine.Object fettetItem;

	public Transform weaponAnchorR;
	public Transform shieldAnchor;
	public Transform headAnchor;
	public Transform upperAnchor;
	public Transform lowerAnchor;
	public Transform bulidingRoot;
	public Transform normalRoot;
	public Transform backpackRoot;
	public Transform setteamRoot;
	public Transform quzhuRoot;
	public Transform leaveTeamRoot;
	public Transform fetterTrans;
	public GameObject toggle_dungeon;
	/// <summary>
	/// Rate used by UpdateLv. Each second lerpValue grows by lerpSpeed divided by the bar distance,
	/// so a full animation lasts about (targetValue - tempValue) / lerpSpeed seconds.
	/// </summary>
	private float lerpSpeed = 1f;
	/// <summary>
	/// Interpolation parameter for Mathf.Lerp in UpdateLv. It is reset to 0 when the bar reaches
	/// its target.
	/// </summary>
	public float lerpValue { get; set; }
	/// <summary>
	/// While true and isClickLeftAndRight is false, UpdateLv animates the exp bar each frame. It
	/// clears itself when the target is reached.
	/// </summary>
	public bool isLerp { get; set; }


	/// <summary>
	/// Seven labels filled by SetAttributeTwoAndStar in index order 0 to 6, so the array needs at
	/// least seven entries.
	/// </summary>
	public UILabel[] LevelTwoAttribute;
	
	public DHero heroData;
	public string reason  { get; private set; }
	/// <summary>
	/// Skill state values declared here; no method shown in this file assigns them.
	/// </summary>
	public SkillState activeSkillState { get; private set; }
	public SkillState passiveSkillState { get; private set; }

	public DHero HeroData {
		get { return heroData; }
	}

	/// <summary>
	/// When true, the equipment icon colliders, the zuo and you objects, the tupo and shengxing
	/// buttons, ruzhuGameObj and the exp popup stay disabled. It can be set by the "building"
	/// reason or by the "noOperation" parameter.
	/// </summary>
	public bool noOperation { get; set; }
	public bool isActiveSkillUpgrade { get; set; }
	public bool isPassiveSkillUpgrade { get; set; }
	/// <summary>
	/// While true, Update returns right after UpdateLv, so the avatar is not touched and mouse
	/// clicks are ignored. UpdateLv and switchHeroPrepare clear it.
	/// </summary>
	public bool isShengji { get; set; }
	public bool canLeave { get; set; }

	private JsonData str;
	/// <summary>
	/// Gate for OnEnable. It is false until Start runs or init finds an "EquipType" variable, so an
	/// OnEnable before then does nothing.
	/// </summary>
	private bool isInit;
	/// <summary>
	/// Equipment icon objects, indexed like equipList. onRefreshList rebuilds the array, and
	/// OnDisable destroys its entries.
	/// </summary>
	private GameObject[] icon;
	/// <summary>
	/// Avatar instance created under avatorRoot by onRefreshList. Update does nothing while it is
	/// null.
	/// </summary>
	private GameObject role;


	public IHero heroSpec { get; set; }

	/// <summary>
	/// Snapshot of the hero used to notice equipment changes in onRefreshList and to fill the exp
	/// labels in expBarUp.
	/// </summary>
	public DHero tempData;

	/// <summary>
	/// Possible states of a skill's upgrade button.
	/// </summary>
	public enum SkillState
	{
		SS_CanUpgrade,
		SS_HeroLevelLow,
		SS_MaxSkill
	}
	public GameObject skillItemObj;

	public Transform girdTrans;




	public UILabel heroDescription;

	public GameObject eatExpButton;


	/// <summary>
	/// Set after the equip-change animation starts, so that Update switches back to idle two
	/// seconds later.
	/// </summary>
	private bool isIdle = false;
	private bool istexiao = false;
	/// <summary>
	/// Equipment type whose slot gets the uptexiao effect in onRefreshList. OnEnable copies it from
	/// the "EquipType" variable.
	/// </summary>
	private int equipTexiaoType;
	/// <summary>
	/// While false, during the level-up animation, Update stops forcing the idle animation every
	/// frame.
	/// </summary>
	private bool playIdle = true;
	private float animTimer = 0.0f;
	private float timer = 0.0f;
	/// <summary>
	/// Set by onRefreshList when any equipment Id changed; Update consumes it to play "huanzhuang1"
	/// once.
	/// </summary>
	private bool isPlayerAnim = false;

	public bool isDungeonClick { get; set; }

	private List<DEquip> equipList;
	/// <summary>
	/// Tracks whether attributeUpon is open. onClickOpenDetailAttribute toggles it, and Update,
	/// initExp and onClickToggle clear it.
	/// </summary>
	private bool isClick;

	public GameObject heroLevelUpEffect;
	 
	/// <summary>
	/// Set only by the presence of the "fakeHeroes" key in the parameters. It makes onRefreshList
	/// show the spec's base battle properties instead of computed ones.
	/// </summary>
	private bool fakeHeroes;
	/// <summary>
	/// Started when a level-up is detected in UpdateLv; after jumpTime seconds the effect is
	/// destroyed and idle resumes.
	/// </summary>
	private bool isJump = false;
	private float jumpTime = 1f;

	private GameObject effect;

	/// <summary>
	/// Avatar controller cached by UpdateLv and used by switchHeroPrepare to return to idle.
	/// </summary>
	private UIHeroController heroCtrl;

	public GameObject bubble;
	private GameObject bubbleObj;
	public List<DHero> showList = new List<DHero> ();
	public int heroIndex { get; set;}
	/// <summary>
	/// Bar position where the level-up animation starts: the fractional fill of the previous exp
	/// state.
	/// </summary>
	private float tempValue;
	/// <summary>
	/// Bar position where the animation ends: the whole levels gained plus the new fill. Going from
	/// 0.6 to 2.2 means two level-ups.
	/// </summary>
	private float targetValue;
	/// <summary>
	/// Fill shown on the previous frame. A drop means the bar wrapped past a full level.
	/// </summary>
	private float preValue;

	public bool isClickLeftAndRight { get; set; }
	public DDungeon dungeonData { get; set; }

	/// <summary>
	/// Exp potions found by expMedicaNum, keyed 0 to 3 by spec Quality 1 to 4. Keys with no
	/// matching prop are never written.
	/// </summary>
	public Dictionary<int, DProp> propTable = new Dictionary<int, DProp>();

	/// <summary>
	/// Entry point with a Dictionary&lt;string, object&gt; parameter. "heroData" and "reason" must
	/// be present; "dungeonClick", "showList", "index", "fakeHeroes" and "noOperation" are
	/// optional. The shared Variables must also hold "DPlayerProfile", "BuildingList",
	/// "DungeonList", "PropList" and "isFriendHome".
	/// </summary>
	public override void init (object param)
	{
		transData = param;
		Dictionary<string,object> paramDic = transData as Dictionary<string,object>;
		heroData = paramDic ["heroData"] as DHero;
		if (paramDic.ContainsKey ("dungeonClick")) {
			string dungeonClick = paramDic ["dungeonClick"] as string;
			// Only the exact string "true" turns the flag on; any other value turns it off, and a
			// missing key leaves it unchanged.
			if (dungeonClick.Equals ("true")) {
				isDungeonClick = true;
			} else {
				isDungeonClick = false;
			}
		}
		if (paramDic.ContainsKey ("showList")) {
			showList = paramDic ["showList"] as List<DHero>;
		}
		if (paramDic.ContainsKey ("index")) {
			heroIndex = (int)paramDic ["index"];
		}
		// Only the key's presence matters; its value is never read.
		if (paramDic.ContainsKey ("fakeHeroes")) {
			fakeHeroes = true;
		}



		DPlayerProfile dp = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;

		// Below 10 skill points, an immediate "Game.UpdateSkill" event with delay "0" is pushed.
		if (dp.CurSkillPoint < 10) {
			GameEvent updateSkillEvent = LuaUtil.createGameEvent ("Game.UpdateSkill");
			LuaUtil.setGameEventParam(updateSkillEvent,"delay","0");
			EventManager.Instance.pushEvent (updateSkillEvent,this.gameObject);
		}

		// heroSpec must be set before createHeroFetterItem runs, because that method reads
		// heroSpec.Fetters.
		heroSpec = FennoDexApplication.getSpecItem <IHero> (heroData.RefId);
		camera = GameObject.Find ("UIRoot/Camera").GetComponent<Camera>();
		createHeroFetterItem ();
		List<DBuilding> buildingList = FennoDexApplication.Instance.Variables ["BuildingList"] as List<DBuilding>;
		List<DDungeon> dungeonList = FennoDexApplication.Instance.Variables ["DungeonList"] as List<DDungeon>;
		// The building is looked up by matching Id_I against the hero's HomeId; null if the hero
		// has no home.
		DBuilding building = (LuaUtil.getValueWithIdFromList (buildingList, "Id_I", heroData.HomeId)) as DBuilding;


		
		str = FennoDexApplication.Instance.Config ["string"] as JsonData;

		
		nameLabel.text = JsonUtil.getString ("ui.hero.name." + heroSpec.Id);

		dungeonData = (LuaUtil.getValueWithIdFromList (dungeonList, "Id_I", heroData.DungeonId)) as DDungeon;
		
		// The dungeon fields are filled only when the hero has a DungeonId and that dungeon is in
		// DungeonList. The core sprite depends on whether the dungeon's RefId equals the spec's
		// Gift; otherwise the labels are blanked.
		if (!heroData.DungeonId.Equals(string.Empty) && dungeonData != null) {
			dungeonName.text = JsonUtil.getString ("ui.dungeon.name." + dungeonData.RefId);
			dungeonLayer.text = dungeonData.Layer.ToString ();
			if (heroSpec.Gift == dungeonData.RefId) {
				core.spriteName = "lian1";
			} else {
				core.spriteName = "lian2";
			}
		} else {
			dungeonName.text = string.Empty;
			dungeonLayer.text = string.Empty;
			core.spriteName = "lian3";
		}

		qualityFrame.spriteName = "pinzhik" + heroSpec.Quality.ToString();
		qualityBackground1.spriteName = "pinzhidi" + heroSpec.Quality.ToString();
		jiaoBiao.spriteName = "pinzhi" + heroSpec.Quality.ToString();
		// Job values other than 1 to 3 leave jobS with its current sprite.
		if (heroSpec.Job == 1) {
			jobS.spriteName = "zhanshi1";
		}else if (heroSpec.Job == 2) {
			jobS.spriteName = "fashi1";
		} else if (heroSpec.Job == 3) {
			jobS.spriteName = "mushi1";
		}
		if (building != null) {
			// Position is shown one-based: a building at Position 0 shows "1".
			addressContentL.text = (building.Position + 1).ToString ();
		} else {
			addressContentL.text = string.Empty;
		} 
		// The labels are hidden at QhLevel 0. Otherwise jiaji shows the level with a plus sign,
		// e.g. QhLevel 2 gives "+2". OnEnable repeats this step.
		if (heroData.QhLevel == 0) {
			jiaji.gameObject.SetActive(false);
			jiahao.gameObject.SetActive(false);
		} else {
			jiaji.gameObject.SetActive(true);
			jiahao.gameObject.SetActive(true);
			jiaji.text = "+" + heroData.QhLevel;
		}


		giftContentL.text = JsonUtil.getString ("ui.dungeon.name." + heroSpec.Gift.ToString ());
		heroDescription.text = JsonUtil.getString ("ui.hero.description."+ heroData.RefId);

		List<DHero> heroList = new List<DHero> ();
		object obj = null;
		// Without a "BattleHeroList" variable, fuben is hidden.
		if (FennoDexApplication.Instance.Variables.TryGetValue("BattleHeroList",out obj)) {
			heroList = obj as List<DHero>;
		
			// Every non-matching hero hides fuben, and a match shows it and stops the loop. After
			// the loop, fuben is active only if this hero's Id_I appears in the list; an empty
			// list leaves it unchanged.
			foreach(DHero hero in heroList){
				if(hero.Id_I == heroData.Id_I){
					fuben.SetActive(true);
					break;
				}
				fuben.SetActive(false);
			}
		} else {
			fuben.SetActive(false);
		}


		IDungeon dungeon = FennoDexApplication.getSpecItem<IDungeon> (heroSpec.Gift);



		fitS.spriteName = "ui-icon-buff-" + heroSpec.ElementMain.ToString();



		Transform elementTrans = elementRoot.transform;
		List<int> elementAttribute = heroData.ElementBuff;
		// elementRoot must have children named "1" to "5", each with "wenzi" and "shuzidi/shuzi"
		// children. Child i shows entry i - 1 of LuaUtil.getElementAttribute. Note that this call
		// runs once per pass of the loop.
		for(int i = 1;i <= 5;i++){
			Transform element = elementTrans.FindChild(i.ToString());
			Transform desTrans = element.FindChild("wenzi"); 
			desTrans.gameObject.GetComponent<UILabel>().text = JsonUtil.getString("ui.common.element." + i.ToString());
			Transform valueT = element.FindChild("shuzidi");
			Transform value = valueT.FindChild("shuzi");
			value.gameObject.GetComponent<UILabel>().text = LuaUtil.getElementAttribute(heroData)[i - 1].ToString();
		}
		
		int heroQuality = heroSpec.Quality;
		qualityStar.spriteName = "pinzhi" + heroQuality.ToString();
		SetAttributeTwoAndStar ();
		// "reason" selects which action roots are visible. An unknown value hides all of them.
		reason = paramDic ["reason"] as string;
		
		if(reason.Equals("setBuilding")){
			normalRoot.gameObject.SetActive (false);
			backpackRoot.gameObject.SetActive (true);
			setteamRoot.gameObject.SetActive (false);
			quzhuRoot.gameObject.SetActive (false);
			leaveTeamRoot.gameObject.SetActive (false);

		}else if(reason.Equals("backpack")){
			// A backpack hero without a home shows only ruzhuGameObj and loses the eat-exp
			// collider. A hero with a home gets the normal and quzhu roots, with the leave button
			// gated by initLeaveBuilding.
			if(heroData.HomeId.Equals(string.Empty)){
				backpackRoot.transform.FindChild("QuZhu").GetComponent<UIButton>().isEnabled = false;
				normalRoot.gameObject.SetActive (false);
				backpackRoot.gameObject.SetActive (false);
				setteamRoot.gameObject.SetActive (false);
				quzhuRoot.gameObject.SetActive (false);
				leaveTeamRoot.gameObject.SetActive (false);
				eatExpButton.GetComponent<BoxCollider>().enabled = false;
				ruzhuGameObj.SetActive(true);

			}else{
				backpackRoot.transform.FindChild("QuZhu").GetComponent<UIButton>().isEnabled = true;
				normalRoot.gameObject.SetActive (true);
				backpackRoot.gameObject.SetActive (false);
				setteamRoot.gameObject.SetActive (false);
				quzhuRoot.gameObject.SetActive (true);
				UIButton lbt = quzhuRoot.GetComponent<UIButton>();
				initLeaveBuilding(lbt);
				leaveTeamRoot.gameObject.SetActive (false);
				eatExpButton.GetComponent<BoxCollider>().enabled = true;
				ruzhuGameObj.SetActive(false);
			}
		} else if(reason.Equals("building")){
			// Building view forces noOperation before any later "noOperation" parameter can
			// override it.
			noOperation = true;
			bulidingRoot.gameObject.SetActive(true);
			UIButton yzbt = bulidingRoot.transform.GetChild(0).GetComponent<UIButton>();
			normalRoot.gameObject.SetActive (false);
			backpackRoot.gameObject.SetActive (false);
			setteamRoot.gameObject.SetActive (false);
			initLeaveBuilding(yzbt);
			leaveTeamRoot.gameObject.SetActive (false);
		}else if(reason.Equals("dungeonTeam")){
			normalRoot.gameObject.SetActive(true);
			backpackRoot.gameObject.SetActive(false);
			setteamRoot.gameObject.SetActive(false);
			quzhuRoot.gameObject.SetActive(true);
			UIButton nlbt = quzhuRoot.GetComponent<UIButton>();
			initLeaveBuilding(nlbt);
			leaveTeamRoot.gameObject.SetActive (false);
		} else if(reason.Equals("showHeroInfo")){

			normalRoot.gameObject.SetActive (false);
			backpackRoot.gameObject.SetActive (false);
			setteamRoot.gameObject.SetActive (true);
			quzhuRoot.gameObject.SetActive (false);
			leaveTeamRoot.gameObject.SetActive (false);
		} else {
			normalRoot.gameObject.SetActive (false);
			backpackRoot.gameObject.SetActive (false);
			setteamRoot.gameObject.SetActive (false);
			quzhuRoot.gameObject.SetActive (false);
			leaveTeamRoot.gameObject.SetActive (false);

		}
		// A supplied "noOperation" value overrides whatever the reason branch set, and it must be
		// a boxed bool.
		if (paramDic.ContainsKey ("noOperation")) {
			noOperation = (bool)paramDic ["noOperation"];
		}

		// An "EquipType" variable means the panel is returning from an equip change. isInit is set
		// so that the manual OnEnable call below refreshes the hero and consumes the variable.
		if (FennoDexApplication.Instance.Variables.TryGetValue ("EquipType", out obj)) {
			isInit = true;
			tempData = heroData;
			OnEnable ();
		}
		// In a friend's home the normal action root is hidden, whatever the reason chose.
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables ["isFriendHome"];
		if (isFriendHome) {
			normalRoot.gameObject.SetActive (false);
		}
		if (noOperation) {
			ruzhuGameObj.SetActive(false);
		}
		// Order matters: expBarUp sets tempData before onRefreshList compares equipment against
		// it, and expMedicaNum runs after the roots are shown.
		expBarUp();
		onRefreshList ();
		expMedicaNum();
		if (exp.activeSelf) {
			exp.SetActive(false);
		}
	}

	/// <summary>
	/// The leave flag is allowed when the hero has no dungeon or the dungeon's FightState is 0.
	/// Otherwise canLeave becomes false, but the button's isEnabled is left as it was.
	/// </summary>
	public void initLeaveBuilding(UIButton leaveButton){
		if (dungeonData == null) {
			leaveButton.isEnabled = true;
			canLeave = true;
		} else if(dungeonData.FightState == 0){
			leaveButton.isEnabled = true;
			canLeave = true;
		} else {
			canLeave = false;
		}

	}
	/// <summary>
	/// Resets the four potion counts to "0". It then scans PropList for props whose spec Type is 1
	/// and fills the slot matching the spec Quality 1 to 4, disabling a slot's button when its
	/// count is 0 or less. A later prop with the same Quality overwrites an earlier one.
	/// </summary>
	public void expMedicaNum(){

		List<DProp> propList = FennoDexApplication.Instance.Variables ["PropList"] as List<DProp>;

		exp1.text = "0";
		exp2.text = "0";
		exp3.text = "0";
		exp4.text = "0";
		foreach (DProp prop in propList) {
			IProp propSpec = FennoDexApplication.getSpecItem<IProp>(prop.RefId);

			if (propSpec.Type == 1 && propSpec.Quality == 1) {
				exp1.text = prop.PropNum.ToString();
				this.propTable[0] = prop;
				if(prop.PropNum <= 0)
					exp1Button.GetComponent<UIButton>().isEnabled = false;
				else

					exp1Button.GetComponent<UIButton>().isEnabled = true;
			}else if(propSpec.Type == 1 && propSpec.Quality == 2) {
				exp2.text = prop.PropNum.ToString();
				this.propTable[1] = prop;
				if(prop.PropNum <= 0)
					exp2Button.GetComponent<UIButton>().isEnabled = false;
				else
					exp2Button.GetComponent<UIButton>().isEnabled = true;
				
			}else if(propSpec.Type == 1 && propSpec.Quality == 3) {
				exp3.text = prop.PropNum.ToString();
				this.propTable[2] = prop;
				if(prop.PropNum <= 0)
					exp3Button.GetComponent<UIButton>().isEnabled = false;
				else
					exp3Button.GetComponent<UIButton>().isEnabled = true;
				
			}else if(propSpec.Type == 1 && propSpec.Quality == 4) {
				exp4.text = prop.PropNum.ToString();
				this.propTable[3] = prop;
				if(prop.PropNum <= 0)
					exp4Button.GetComponent<UIButton>().isEnabled = false;
				else
					exp4Button.GetComponent<UIButton>().isEnabled = true;
				
			}
		}

		DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		// The level-up icons are hidden when no potion slot has a count, or when the hero's level
		// has reached the player's Level_K. Any non-"0" count shows them.
		if ((exp1.text == "0" && exp2.text == "0" && exp3.text == "0" && exp4.text == "0") || heroData.Level >= playerProfile.Level_K) {
			lvUpIconDown.SetActive(false);
			lvUpIconUp.SetActive(false);
		}else{
			lvUpIconDown.SetActive(true);
			lvUpIconUp.SetActive(true);
		}
	}

	/// <summary>
	/// At Star 5, tupo replaces shengxing. tupo is enabled only while Level / 10 (integer division)
	/// exceeds QhLevel: level 25 with QhLevel 1 gives 2 &gt; 1, so it is enabled, while level 19
	/// with QhLevel 1 gives 1, so it is not. While normalRoot is inactive, nothing changes unless
	/// noOperation hides both.
	/// </summary>
	private void initStarUpAndQhLv(){
		if(!noOperation){
			if(normalRoot.gameObject.activeSelf){
				if (heroData.Star == 5) {
					normalRoot.transform.FindChild("tupo").gameObject.SetActive(true);
					normalRoot.transform.FindChild ("shengxing").gameObject.SetActive (false);
					if(heroData.Level/10 > heroData.QhLevel){
						normalRoot.transform.FindChild("tupo").gameObject.GetComponent<UIButton>().isEnabled = true;
					}else{
						normalRoot.transform.FindChild("tupo").gameObject.GetComponent<UIButton>().isEnabled = false;
					}
				} else {
					normalRoot.transform.FindChild("tupo").gameObject.SetActive(false);
					normalRoot.transform.FindChild ("shengxing").gameObject.SetActive (true);
				}
			}
		} else {
			normalRoot.transform.FindChild("tupo").gameObject.SetActive(false);
			normalRoot.transform.FindChild ("shengxing").gameObject.SetActive (false);
		}
	}


	/// <summary>
	/// Fills the level, fight force, skill point and exp widgets, then refreshes the skill grid.
	/// The IHeroExp spec for level n gives Exp1, the exp span of that level; level n - 1 gives
	/// Exp2, used as the cumulative exp reached before level n.
	/// </summary>
	public void expBarUp(){
		IHeroExp heroExp = FennoDexApplication.getSpecItem <IHeroExp> (heroData.Level.ToString());
		tempData = heroData;
		curLvUp.text = (heroData.Level).ToString ();
		fightForce.text = heroData.FightForce.ToString();
		DPlayerProfile dp = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		curSkillPoint.text = dp.CurSkillPoint.ToString ();
		if (heroData.Level > 1) {
			IHeroExp preHeroExp = FennoDexApplication.getSpecItem <IHeroExp> ((heroData.Level - 1).ToString());
			
			// Fill is exp earned within the level over the level's span. With Exp2 = 100 for the
			// previous level, Exp1 = 50 and CurExp = 130, the fill is (130 - 100) / 50 = 0.6. A
			// fill of 1 or more is reduced by one.
			float currentPrecent = Mathf.Abs((float)heroData.CurExp - preHeroExp.Exp2) / heroExp.Exp1;
			
			if (currentPrecent >= 1) {
					expBar.value = currentPrecent - 1;
			} else {
					expBar.value = currentPrecent;
			}
			curExp.text = (tempData.CurExp - preHeroExp.Exp2).ToString ();

			// Exactly at the previous threshold the label is forced to "0".
			if(preHeroExp.Exp2 == tempData.CurExp){
				curExp.text = "0";
			}
			curNeedExp.text = (heroExp.Exp1).ToString ();

		} else {
			// At level 1 there is no previous threshold, so the fill is CurExp / Exp1 directly.
			float currentPrecent = (float)tempData.CurExp / heroExp.Exp1;
			if(currentPrecent >= 1){
				expBar.value = currentPrecent - 1;
			}else{
				expBar.value = currentPrecent;
			}
			curExp.text = tempData.CurExp.ToString ();
			curNeedExp.text = (heroExp.Exp1).ToString ();
		}
		initSkill ();

	}

	// Use this for initialization
	void Start ()
	{
		// After Start, isInit is true, so later OnEnable calls refresh the panel.
		initBackground();
		isInit = true;
	}

	/// <summary>
	/// Re-reads the hero from "HeroList" when it has a HomeId, otherwise from "HeroBagList",
	/// keeping the old object if it is not found. It then consumes "EquipType" and rebuilds the
	/// equipment, attributes and stars. isClick is forced true before onClickOpenDetailAttribute,
	/// so the detail popup always starts closed.
	/// </summary>
	void OnEnable ()
	{

		if (!isInit) {
			return;
		}
		IList tempHeroList = null;
		isClick = true;
		onClickOpenDetailAttribute ();
		if (heroData.HomeId != null && !heroData.HomeId.Equals (string.Empty)) {
			 tempHeroList = FennoDexApplication.Instance.Variables ["HeroList"] as IList;
		} else {
			 tempHeroList = FennoDexApplication.Instance.Variables ["HeroBagList"] as IList;
		}
		 DHero foundHero = (LuaUtil.getValueWithIdFromList (tempHeroList, "Id_I", heroData.Id_I)) as DHero;
		 if (foundHero != null) {
			 heroData = foundHero;
		 }

		object param = null;
		if (FennoDexApplication.Instance.Variables.TryGetValue ("EquipType", out param)) {
			equipTexiaoType = (int)param;
		}
		// Removing the key means the equip effect type is read only once; a later OnEnable without
		// a new key keeps the last type.
		FennoDexApplication.Instance.Variables.Remove ("EquipType");

		istexiao = true;

		


		onRefreshList ();
		SetAttributeTwoAndStar ();
		if (heroData.QhLevel == 0) {
			jiaji.gameObject.SetActive(false);
			jiahao.gameObject.SetActive(false);
		} else {
			jiaji.gameObject.SetActive(true);
			jiahao.gameObject.SetActive(true);
			jiaji.text = "+" + heroData.QhLevel;
		}
		
	}

	/// <summary>
	/// Opens the exp popup unless it is already open, the panel is in a friend's home, or
	/// noOperation is set. Opening it also closes the attribute popup.
	/// </summary>
	public void initExp(){
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables ["isFriendHome"];
		if(!exp.activeSelf && !isFriendHome && !noOperation){

			exp.SetActive(true);
			

		}
		if (isClick) {
			attributeUpon.SetActive(false);
			isClick = false;
		}
	}

	/// <summary>
	/// Rebuilds the equipment icons, the attribute values and the avatar for the current heroData.
	/// tempData must already be set, because each equip Id_I is compared with tempData.Equip at the
	/// same index. On the first difference, tempData takes the new list and the change animation is
	/// queued.
	/// </summary>
	public void onRefreshList ()
	{
		IHero heroSpec = FennoDexApplication.getSpecItem <IHero> (heroData.RefId);

		List<string> fettersList = new List<string>();
		equipList = heroData.Equip;
		// This array is never read afterward.
		int[] test = new int[4];
		icon = new GameObject[equipList.Count];
		SetAttributeTwoAndStar ();
		initStarUpAndQhLv();
		for (int i = 0; i < equipList.Count; i++) {
			if(!equipList[i].Id_I.Equals(tempData.Equip[i].Id_I)){
				isPlayerAnim = true;
				tempData.Equip = equipList;
				break;
			}
		}

		if (equipList != null) {
			for (int i = 0; i < equipList.Count; i++) {
				DEquip de = equipList [i];
				string refId = de.RefId;
				IEquip es = FennoDexApplication.getSpecItem <IEquip> (refId);
				// A two-handed spec hides the shield anchor for every equipment entry.
				if(heroSpec.IsBothHands != 0){
					shieldAnchor.gameObject.SetActive(false);
				}else{
					shieldAnchor.gameObject.SetActive(true);
				}
				int eType = es.Type;

				// Types 1 and 3 share weaponAnchorR; 2, 4, 5 and 6 use shieldAnchor, headAnchor,
				// upperAnchor and lowerAnchor. Other types leave icon[i] null. Each anchor reuses
				// an existing "icon" child or creates one from equipIconPrefab, so repeated
				// refreshes do not stack icons.
				if (eType == 1) {
					Transform tempTrans = weaponAnchorR.FindChild ("icon");

					if (tempTrans != null) {
						icon [i] = tempTrans.gameObject;
					} else {
						icon [i] = Instantiate (equipIconPrefab) as GameObject;
						LuaUtil.initGameObject (icon [i], weaponAnchorR, "icon");
					}

					GameObject texiaoObj = null;
					Transform texiaoT = weaponAnchorR.FindChild ("anchor");


					// Only the slot whose type matches equipTexiaoType keeps one uptexiao effect
					// under its "anchor" child; any other slot's effect is destroyed.
					if (equipTexiaoType == eType) {
						if (texiaoT.childCount == 0) {
							texiaoObj = Instantiate (uptexiao) as GameObject;
							LuaUtil.initGameObject (texiaoObj, texiaoT);
						} else {
							texiaoObj = texiaoT.GetChild (0).gameObject;
						}
					} else {
						if (texiaoT.childCount != 0) {
							Destroy (texiaoT.GetChild (0).gameObject);
						}
					}




				} else if (eType == 2) {
					Transform tempTrans = shieldAnchor.FindChild ("icon");
					
					if (tempTrans != null) {
						icon [i] = tempTrans.gameObject;
					} else {
						icon [i] = Instantiate (equipIconPrefab) as GameObject;
						LuaUtil.initGameObject (icon [i], shieldAnchor, "icon");
					}
					
					GameObject texiaoObj = null;
					Transform texiaoT = shieldAnchor.FindChild ("anchor");
					
					
					if (equipTexiaoType == eType) {
						if (texiaoT.childCount == 0) {
							texiaoObj = Instantiate (uptexiao) as GameObject;
							LuaUtil.initGameObject (texiaoObj, texiaoT);
						} else {
							texiaoObj = texiaoT.GetChild (0).gameObject;
						}
					} else {
						if (texiaoT.childCount != 0) {
							Destroy (texiaoT.GetChild (0).gameObject);
						}
					}
				
				}else if (eType == 3) {
					Transform tempTrans = weaponAnchorR.FindChild ("icon");
					
					if (tempTrans != null) {
						icon [i] = tempTrans.gameObject;
					} else {
						icon [i] = Instantiate (equipIconPrefab) as GameObject;
						LuaUtil.initGameObject (icon [i], weaponAnchorR, "icon");
					}
					
					GameObject texiaoObj = null;
					Transform texiaoT = weaponAnchorR.FindChild ("anchor");
					
					
					if (equipTexiaoType == eType) {
						if (texiaoT.childCount == 0) {
							texiaoObj = Instantiate (uptexiao) as GameObject;
							LuaUtil.initGameObject (texiaoObj, texiaoT);
						} else {
							texiaoObj = texiaoT.GetChild (0).gameObject;
						}
					} else {
						if (texiaoT.childCount != 0) {
							Destroy (texiaoT.GetChild (0).gameObject);
						}
					}
					
				} else if (eType == 4) {
					Transform tempTrans = headAnchor.FindChild ("icon");
					
					if (tempTrans != null) {
						icon [i] = tempTrans.gameObject;
					} else {
						icon [i] = Instantiate (equipIconPrefab) as GameObject;
						LuaUtil.initGameObject (icon [i], headAnchor, "icon");
					}
					
					GameObject texiaoObj = null;
					Transform texiaoT = headAnchor.FindChild ("anchor");
					
					
					if (equipTexiaoType == eType) {
						if (texiaoT.childCount == 0) {
							texiaoObj = Instantiate (uptexiao) as GameObject;
							LuaUtil.initGameObject (texiaoObj, texiaoT);
						} else {
							texiaoObj = texiaoT.GetChild (0).gameObject;
						}
					} else {
						if (texiaoT.childCount != 0) {
							Destroy (texiaoT.GetChild (0).gameObject);
						}
					}
				}else if (eType == 5) {
					Transform tempTrans = upperAnchor.FindChild ("icon");
					
					if (tempTrans != null) {
						icon [i] = tempTrans.gameObject;
					} else {
						icon [i] = Instantiate (equipIconPrefab) as GameObject;
						LuaUtil.initGameObject (icon [i], upperAnchor, "icon");
					}
					
					GameObject texiaoObj = null;
					Transform texiaoT = upperAnchor.FindChild ("anchor");
					
					
					if (equipTexiaoType == eType) {
						if (texiaoT.childCount == 0) {
							texiaoObj = Instantiate (uptexiao) as GameObject;
							LuaUtil.initGameObject (texiaoObj, texiaoT);
						} else {
							texiaoObj = texiaoT.GetChild (0).gameObject;
						}
					} else {
						if (texiaoT.childCount != 0) {
							Destroy (texiaoT.GetChild (0).gameObject);
						}
					}
				}  else if (eType == 6) {
					Transform tempTrans = lowerAnchor.FindChild ("icon");
					
					if (tempTrans != null) {
						icon [i] = tempTrans.gameObject;
					} else {
						icon [i] = Instantiate (equipIconPrefab) as GameObject;
						LuaUtil.initGameObject (icon [i], lowerAnchor, "icon");
					}
					
					GameObject texiaoObj = null;
					Transform texiaoT = lowerAnchor.FindChild ("anchor");
					
					
					if (equipTexiaoType == eType) {
						if (texiaoT.childCount == 0) {
							texiaoObj = Instantiate (uptexiao) as GameObject;
							LuaUtil.initGameObject (texiaoObj, texiaoT);
						} else {
							texiaoObj = texiaoT.GetChild (0).gameObject;
						}
					} else {
						if (texiaoT.childCount != 0) {
							Destroy (texiaoT.GetChild (0).gameObject);
						}
					}
				}  


				UIEquipIconController uiec = icon [i].GetComponent<UIEquipIconController> ();
				uiec.rootName = this.gameObject.name;

				uiec.setInfo (de, es);
				uiec.heroData = heroData;
				// In read-only mode the icon can't be clicked and the zuo and you objects are
				// hidden.
				if (noOperation) {
					uiec.GetComponent<BoxCollider>().enabled = false;
					zuo.SetActive(false);
					you.SetActive(false);
				}

			}
		}
		Transform atTrans = attributeRoot.transform;

		int[] elementAttribute = heroSpec.ElementProperty;





		float[] battleAttribute = new float[heroSpec.BattleProperty.Length];
		
		// Fake heroes show the raw spec BattleProperty; real heroes use the computed attributes.
		// attributeRoot needs children "ShuZhi1" to "ShuZhi6", filled from indices 0 to 5 and
		// truncated to int.
		if (fakeHeroes) {
			battleAttribute = heroSpec.BattleProperty;
		} else {
			battleAttribute = LuaUtil.getBattleAttribute (heroData, string.Empty);
		}

		
		for (int i = 1; i <= 6; i ++) {
			Transform t = atTrans.FindChild ("ShuZhi" + i.ToString ());
			int shuchu = (int)battleAttribute [i - 1];
			t.gameObject.GetComponent<UILabel> ().text = shuchu.ToString ();
		}
		// The old avatar and any speech bubble are destroyed before a fresh avatar is created, so
		// only one "hero" child exists.
		if (avatorRoot.FindChild("hero")) {
			Destroy (avatorRoot.transform.FindChild ("hero").gameObject);
		}
		if (avatorRoot.FindChild("bubble")) {
			Destroy (avatorRoot.transform.FindChild ("bubble").gameObject);
		}

		role = Instantiate (avatorPrefab) as GameObject;

		LuaUtil.initGameObject (role, avatorRoot, "hero");
		UIHeroController myCtrl = role.GetComponent<UIHeroController> ();
		myCtrl.refCameraTrans = viewCamera.transform;
		myCtrl.setData (heroData);


		myCtrl.fetterState ("UIHeroInfo-jiban-Effect1");


		// updateIcon runs last, so the star-up and break icons reflect the refreshed hero data.
		myCtrl.turnRight ();
		
		updateIcon ();
		
	}

	/// <summary>
	/// Re-applies equipment info to the existing icons without recreating them. equipList and icon
	/// must come from the last onRefreshList, with matching lengths.
	/// </summary>
	public void updateEquip ()
	{
		for(int i = 0; i < equipList.Count; i++){
			UIEquipIconController uiec = icon [i].GetComponent<UIEquipIconController> ();
			DEquip de = equipList [i];
			string refId = de.RefId;
			IEquip es = FennoDexApplication.getSpecItem <IEquip> (refId);
			uiec.setInfo (de, es);
			uiec.heroData = heroData;
		}
	}


	/// <summary>
	/// Spec keys are "star-&lt;Star&gt;-&lt;QhLevel&gt;" for star-up and "&lt;QhLevel&gt;" for
	/// break; e.g. Star 3 and QhLevel 0 give "star-3-0".
	/// </summary>
	void updateIcon ()
	{



		IHeroStarUp starUp = FennoDexApplication.getSpecItem<IHeroStarUp>("star-" + heroData.Star.ToString() + "-" + heroData.QhLevel.ToString());
		IHeroBreak heroBreak = FennoDexApplication.getSpecItem<IHeroBreak>(heroData.QhLevel.ToString());

		heroBreakUpCondition(heroBreak, heroData);
		heroStarUpCondition(starUp, heroData);
	}



	// Update is called once per frame
	protected void Update ()
	{
		// The level-bar animation runs even before the avatar exists or while isShengji is set.
		UpdateLv();
		if (role == null) {
			return;
		}
		if (isShengji) {
			return;
		}
		if (Input.GetMouseButton (0)) {
			RaycastHit hit;
			Ray mouseRay = camera.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (mouseRay, out hit)) {
				Vector3 hitPoset = hit.point;
				// Rectangles are taken from the x and y extents of each collider's world bounds,
				// so the hit point's z is ignored by Rect.Contains.
				Rect rect = new Rect (collider.bounds.min.x, collider.bounds.min.y, collider.bounds.max.x - collider.bounds.min.x, collider.bounds.max.y - collider.bounds.min.y);
				Rect rect2 = new Rect (twoAttributeCollider.bounds.min.x, twoAttributeCollider.bounds.min.y, twoAttributeCollider.bounds.max.x - twoAttributeCollider.bounds.min.x, twoAttributeCollider.bounds.max.y - twoAttributeCollider.bounds.min.y);
				Rect rect3 = new Rect (twoAttributeButtonCollider.bounds.min.x, twoAttributeButtonCollider.bounds.min.y, twoAttributeButtonCollider.bounds.max.x - twoAttributeButtonCollider.bounds.min.x, twoAttributeButtonCollider.bounds.max.y - twoAttributeButtonCollider.bounds.min.y);

				if (!rect.Contains (hitPoset)) {
					exp.SetActive(false);

				}
				// The attribute popup closes only when the hit is outside both its panel and its
				// toggle button, so clicking the button itself is left to
				// onClickOpenDetailAttribute.
				if (!rect2.Contains (hitPoset)&&!rect3.Contains(hitPoset)) {
					attributeUpon.SetActive(false);
					isClick = false;
					UIGrid grid = girdTrans.GetComponent<UIGrid> ();
					grid.repositionNow = true;
					grid.Reposition ();
				}
				
			}
		}
		// The hero data is pushed to the avatar every frame, so changes to heroData show without
		// rebuilding it.
		UIHeroController myCtrl = role.GetComponent<UIHeroController> ();
		myCtrl.refCameraTrans = viewCamera.transform;
		myCtrl.setData (heroData);
		
		animTimer += Time.deltaTime;
		// The equip-change animation plays once. Two seconds later the avatar returns to idle;
		// otherwise idle is re-applied each frame unless playIdle is off during a level-up.
		if (isPlayerAnim) {
			myCtrl.setBaseAnimation("huanzhuang1", 1.0f);
			isPlayerAnim = false;
			isIdle = true;
			animTimer = 0.0f;
		}
		
		if (isIdle && animTimer > 2.0f) {
			myCtrl.setBaseAnimation("idle", 1.0f);
			isIdle = false;
		}else if (!isIdle && !isPlayerAnim && playIdle) {
			myCtrl.setBaseAnimation("idle",1.0f);
		}
		
		
		myCtrl.turnRight ();
		
	}



 	/// <summary>
 	/// DestroyImmediate removes the icons and avatar in the same frame, so the next onRefreshList
 	/// can't find stale "icon" children under the anchors.
 	/// </summary>
 	void OnDisable ()
	{
		if (icon != null) {
			for (int i = 0; i < icon.Length; i++) {
				DestroyImmediate (icon [i]);
			}
		}
		if (role != null) {
			 DestroyImmediate (role);
		}
	}

	

	
	/// <summary>
	/// Closes the attribute popup only when it is open and toggle_dungeon is active.
	/// </summary>
	public void onClickToggle(){
		if (isClick&&toggle_dungeon.activeSelf) {
			attributeUpon.SetActive(false);
			isClick = false;
		}
	}

	/// <summary>
	/// Toggles attributeUpon and repositions the skill grid in both directions.
	/// </summary>
	public void onClickOpenDetailAttribute(){

		if(!isClick){
			attributeUpon.SetActive(true);
			isClick = true;
			UIGrid grid = girdTrans.GetComponent<UIGrid> ();
			grid.repositionNow = true;
			grid.Reposition ();
		}else{
			attributeUpon.SetActive(false);
			isClick = false;
			UIGrid grid = girdTrans.GetComponent<UIGrid> ();
			grid.repositionNow = true;
			grid.Reposition ();
		}
	}

	/// <summary>
	/// Recomputes the six battle values from heroData and refreshes fight force. Note that
	/// LuaUtil.getBattleAttribute runs once per label.
	/// </summary>
	public void refreshAttribute(){

		Transform atTrans = attributeRoot.transform;
		for (int i = 1; i <= 6; i ++) {
			Transform t = atTrans.FindChild ("ShuZhi" + i.ToString ());
			int shuchu = 0;
			float[] battleAttribute = new float[heroSpec.BattleProperty.Length];
			battleAttribute = LuaUtil.getBattleAttribute (heroData, string.Empty);
			shuchu = (int)battleAttribute [i - 1];
			t.gameObject.GetComponent<UILabel> ().text = shuchu.ToString ();
			
		}
		fightForce.text = heroData.FightForce.ToString ();
	}
	/// <summary>
	/// Prepares the animated exp bar after a level or exp change. prePrecent becomes the start and
	/// (level - preLevel) + precent the target. From level 3 at 0.6 to level 5 at 0.2, the bar goes
	/// from 0.6 to 2.2. UpdateLv animates only once isLerp is true, which this method does not set.
	/// </summary>
	public void initHeroLevelAndExp(DHero heroData, DHero preHeroData )
	{
		this.heroData = heroData;
		IHero heroSpec = FennoDexApplication.getSpecItem <IHero> (heroData.RefId);
		int level = heroData.Level;
		double exp = heroData.CurExp;
		float precent = calculateSliderPrecent (level, exp);
		
		
		DPlayerProfile dp = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		curSkillPoint.text = dp.CurSkillPoint.ToString ();
		
		int preLevel = preHeroData.Level;
		double preExp = preHeroData.CurExp;
		float prePrecent = calculateSliderPrecent (preLevel, preExp);
		
		
		
		Transform atTrans = attributeRoot.transform;
		
		for (int i = 1; i <= 6; i ++) {
			Transform t = atTrans.FindChild ("ShuZhi" + i.ToString ());
			int shuchu = 0;
			float[] battleAttribute = new float[heroSpec.BattleProperty.Length];
			battleAttribute = LuaUtil.getBattleAttribute (heroData, string.Empty);
			shuchu = (int)battleAttribute [i - 1];
			t.gameObject.GetComponent<UILabel> ().text = shuchu.ToString ();
			
		}
		
		initSkill ();

		// The whole part counts the levels gained, which UpdateLv detects as wraps of the
		// fractional fill.
		targetValue = (level - preLevel) + precent;
		
		
		
		tempValue = prePrecent;


		curLvUp.text = (level).ToString ();


		IHeroExp heroExp = FennoDexApplication.getSpecItem <IHeroExp> (heroData.Level.ToString ());
		if (heroData.Level > 1) {
			IHeroExp preHeroExp = FennoDexApplication.getSpecItem <IHeroExp> ((heroData.Level - 1).ToString());
			float currentPrecent = Mathf.Abs((float)heroData.CurExp - preHeroExp.Exp2) / heroExp.Exp1;
			
			curExp.text = (heroData.CurExp - preHeroExp.Exp2).ToString ();
			if(preHeroExp.Exp2 == heroData.CurExp){
				curExp.text = "0";
			}
			curNeedExp.text = (heroExp.Exp1).ToString ();
		} else {
			float currentPrecent = (float)heroData.CurExp / heroExp.Exp1;
			curExp.text = heroData.CurExp.ToString ();
			curNeedExp.text = (heroExp.Exp1).ToString ();
		}

	}
	/// <summary>
	/// Keeps the skill grid children by name: "0" for the active skill, "1" for the passive,
	/// "awaken&lt;i&gt;" for each CycleSkill entry, and "foodSkill" for the HideSkill. Existing
	/// children are reused, so repeated calls never duplicate items. A missing awaken or food spec
	/// hides an existing item or skips creating one.
	/// </summary>
	private void initSkill ()
	{
		//主动被动技能

		for (int i = 0; i < 2; i++) {
			ISkill skillSpec = null;
			GameObject skillItem = null;
			
			if (girdTrans.FindChild (i.ToString ()) == null) {
				skillItem = Instantiate (skillItemObj) as GameObject;
				LuaUtil.initGameObject (skillItem, girdTrans, i.ToString ());
				UIGrid grid = skillItem.transform.parent.GetComponent<UIGrid>();
				grid.AddChild(skillItem.transform);
			}else{
				skillItem = girdTrans.FindChild(i.ToString()).gameObject;
			}
			UISkillController usc = skillItem.GetComponent<UISkillController>();
			if (i == 0) {
				skillSpec = (FennoDexApplication.getSpecItem<ISkill>(heroSpec.ActiveSkill));
			}else{
				skillSpec = (FennoDexApplication.getSpecItem<ISkill>(heroSpec.PassiveSkill));
			}
			
			// -1 is passed for the active, passive and food skills; awaken skills pass their index
			// i.
			usc.setData(skillSpec,heroData,-1,this);
		}
		//觉醒技能
		for (int i = 0; i < heroSpec.CycleSkill.Length; i++) {
			GameObject awakenSkillItem = null;
			ISkill awakenSkillSpec = (FennoDexApplication.getSpecItem<ISkill>(heroSpec.CycleSkill[i]));
			if (girdTrans.FindChild ("awaken" + i.ToString ()) == null) {

				if(awakenSkillSpec == null){
					continue;
				}
				awakenSkillItem = Instantiate (skillItemObj) as GameObject;
				LuaUtil.initGameObject (awakenSkillItem, girdTrans, "awaken" + i.ToString ());
				UIGrid grid = awakenSkillItem.transform.parent.GetComponent<UIGrid>();						grid.AddChild(awakenSkillItem.transform);
				awakenSkillItem.SetActive(true);
			} else {
				awakenSkillItem = girdTrans.FindChild("awaken" + i.ToString()).gameObject;
				if(awakenSkillSpec == null){
					awakenSkillItem.SetActive(false);
					continue;
				}else{
					awakenSkillItem.SetActive(true);
				}
			}
			
			UISkillController usc = awakenSkillItem.GetComponent<UISkillController>();
			
			usc.setData(awakenSkillSpec,heroData,i,this);
		}
		//食物加成
		GameObject foodSkillItem = null;
		ISkill foodSpec = (FennoDexApplication.getSpecItem<ISkill>(heroSpec.HideSkill));
		if (girdTrans.FindChild ("foodSkill") == null) {
			
			if(foodSpec != null){
				
				foodSkillItem = Instantiate (skillItemObj) as GameObject;
				LuaUtil.initGameObject (foodSkillItem, girdTrans, "foodSkill");
				UIGrid foodParentGrid = foodSkillItem.transform.parent.GetComponent<UIGrid>();
				foodParentGrid.AddChild(foodSkillItem.transform);
				foodSkillItem.SetActive(true);
			} else {
				// Without a food skill the method returns here, so the grid is not repositioned.
				return;
			}
		}else{
			foodSkillItem = girdTrans.FindChild("foodSkill").gameObject;
			if(foodSpec == null){
				foodSkillItem.SetActive(false);
				return;
			}else{
				foodSkillItem.SetActive(true);
			}
		}

		UISkillController foodusc = foodSkillItem.GetComponent<UISkillController>();

		foodusc.setData(foodSpec,heroData, -1, this);
		UIGrid skillGrid = girdTrans.GetComponent<UIGrid> ();
		skillGrid.Reposition ();
	}
	
	/// <summary>
	/// Creates a bubble under avatorRoot and hooks its animator's event listener to handleEvent.
	/// Random.Range(16, 18) with ints excludes the maximum, so the dialog key ends in 16 or 17.
	/// </summary>
	public void setBubble(){
		bubbleObj = Instantiate (bubble) as GameObject;
		LuaUtil.initGameObject (bubbleObj, avatorRoot, "bubble");
		Animator animator = bubbleObj.transform.GetChild(0).GetComponent<Animator>();
		animator.gameObject.GetComponent<AnimationEventListener> ().callback = handleEvent;
		JsonData stringData = FennoDexApplication.Instance.Config ["string"] as JsonData;
		bubbleObj.transform.FindChild ("HeroCommonqipao").FindChild ("di").FindChild ("mingzi1").GetComponent<TextMesh>().text = JsonUtil.getString("ui.food.dialog" +  UnityEngine.Random.Range(16, 18).ToString());



	}

	/// <summary>
	/// The "over" animation event destroys the bubble; other events are ignored.
	/// </summary>
	public void handleEvent(string eve){
	if (eve.Equals ("over")) {
						Destroy (bubbleObj.gameObject);
				}
		}


	/// <summary>
	/// Fill fraction for a given level and exp: (exp - previous level's Exp2) / this level's Exp1,
	/// with a value of 1 or more reduced by one. Level 4 with Exp2 = 300 for level 3, Exp1 = 200
	/// and exp 350 gives 0.25.
	/// </summary>
	private float calculateSliderPrecent (int level, double exp)
	{
		float preVolume = 0;
		
		
		
		if (level > 1) {
				IHeroExp preHeroExp = FennoDexApplication.getSpecItem <IHeroExp> ((level - 1).ToString());
				preVolume = preHeroExp.Exp2;
		}
		
		float currentLevelVolume = 0;
		IHeroExp heroExp = FennoDexApplication.getSpecItem <IHeroExp> (level.ToString ());
		currentLevelVolume = heroExp.Exp1;
			
		
		
		float precent = (float)(exp - preVolume) / currentLevelVolume;
		
		if (precent >= 1) {
			precent--;
		}
		return precent;
	}



	private void SetAttributeTwoAndStar(){


		int star = heroData.Star;

		// starRoot needs children "1" to "5"; those up to the Star value are shown. A Star of 0
		// hides all five.
		for (int i = 1; i <= 5; i++) {
			if (i <= star) {
				starRoot.FindChild(i.ToString()).gameObject.SetActive(true);
			} else {
				starRoot.FindChild(i.ToString()).gameObject.SetActive(false);
			}
		}


		float[] battleAttributes = LuaUtil.getExtendAttribute(heroData,string.Empty);
		

		// The "P1" format multiplies by 100 and keeps one decimal, so 0.125 displays as 12.5 with
		// a percent sign placed per the current culture.
		LevelTwoAttribute[0].text = battleAttributes[0].ToString("P1");
		LevelTwoAttribute[1].text = battleAttributes[1].ToString("P1");
		LevelTwoAttribute[2].text = battleAttributes[2].ToString("P1");
		LevelTwoAttribute[3].text = battleAttributes[3].ToString("P1");
		LevelTwoAttribute[4].text = battleAttributes[4].ToString("P1");
		LevelTwoAttribute[5].text = battleAttributes[5].ToString("P1");
		LevelTwoAttribute[6].text = battleAttributes[6].ToString("P1");
		fightForce.text = heroData.FightForce.ToString();
	}

	/// <summary>
	/// StarUpProp[0] is the required prop RefId and StarUpProp[1] its count as a string. Below Star
	/// 5, the icon is shown when the owned count reaches that number and gold in CurRes[0] covers
	/// starUpSpec.Gold. At Star 5 the icon is left unchanged.
	/// </summary>
	private void heroStarUpCondition(IHeroStarUp starUpSpec, DHero heroData){
		int starStuff = 0;
		List<DProp> propList = FennoDexApplication.Instance.Variables ["PropList"] as List<DProp>;
		DPlayerProfile palyerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		if (starUpSpec != null) {
			for (int i = 0; i < propList.Count; i++) {
				if (propList[i].RefId.Equals(starUpSpec.StarUpProp[0])) {
					starStuff = propList[i].PropNum;
					break;
				}
			}
		}
		if (heroData.Star < 5) {
			
			if (starStuff >= int.Parse (starUpSpec.StarUpProp [1]) && starUpSpec.Gold <= palyerProfile.CurRes[0]) {
				heroStarUpIcon.SetActive (true);
			} else {
				heroStarUpIcon.SetActive (false);
			}
		}

	}

	/// <summary>
	/// Evaluated only at Star 5 with Level / 10 above QhLevel, the same gate as the tupo button.
	/// The icon needs enough gold, chips and stones; otherwise it is left unchanged.
	/// </summary>
	private void heroBreakUpCondition(IHeroBreak heroBreakSpec, DHero heroData){
		DPlayerProfile palyerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		int breakStuff = 0;
		if (heroData.Star == 5 && heroData.Level/10 > heroData.QhLevel) {
			if (heroBreakSpec.Gold <= palyerProfile.CurRes[0] && breakChip(heroBreakSpec) && breakStone(heroBreakSpec)) {
				breakIcon.SetActive(true);
			}else{
				breakIcon.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Finds this hero's chips in "HeroChipList" by RefId. It returns true only when the count is
	/// non-zero and at least ChipNum, so a ChipNum of 0 still needs at least one chip.
	/// </summary>
	private bool breakChip(IHeroBreak heroBreakSpec){
		List<DChip> packageData = FennoDexApplication.Instance.Variables ["HeroChipList"] as List<DChip>;
		bool isOwned = false;
		int totalNum = heroBreakSpec.ChipNum;
		int heroChipNum = 0;

		for (int i = 0; i < packageData.Count; i++) {
						if (packageData [i].RefId.Equals (heroData.RefId)) {
								heroChipNum = packageData [i].ChipNum;
								isOwned = true;
								break;
						}
				}
		
		if (!isOwned) {
						heroChipNum = 0;
				}
		if (heroChipNum == 0 || heroChipNum < totalNum) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// BreakProp[0] is the stone prop RefId and BreakProp[1] the needed count as a string. As with
	/// chips, zero owned always fails.
	/// </summary>
	private bool breakStone(IHeroBreak heroBreakSpec){
		List<DProp> propList = FennoDexApplication.Instance.Variables ["PropList"] as List<DProp>;
		bool isOwned = false;
		int totalNum = int.Parse(heroBreakSpec.BreakProp[1]);
		int stoneNum = 0;
		
		for (int i = 0; i < propList.Count; i++) {
			if (propList[i].RefId.Equals(heroBreakSpec.BreakProp[0])) {
				stoneNum = propList[i].PropNum;
				isOwned = true;
				break;
			}
		}
		
		if (!isOwned) {
			stoneNum = 0;
		}
		if (stoneNum == 0 || stoneNum < totalNum) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Freezes the level-bar animation in UpdateLv, clears isShengji so Update resumes, resets the
	/// scroll view, and returns the cached avatar to idle.
	/// </summary>
	public void switchHeroPrepare(){
		isClickLeftAndRight = true;
		isShengji = false;
		scroll.ResetPosition ();
		if (heroCtrl != null) {
			heroCtrl.setBaseAnimation("idle", 1.0f);

		}
	}



	private void UpdateLv ()
	{

		// Runs only while isLerp is set and no left or right switch happened. role must exist,
		// since the avatar controller is fetched from it each frame.
		if(isLerp && !isClickLeftAndRight){
			
			
			float newValue = 0;
			
			// The increment is scaled by the remaining span, so a longer span takes longer. With a
			// span of 1.6 and lerpSpeed 1, lerpValue reaches 1 after about 1.6 seconds; Mathf.Lerp
			// clamps beyond that.
			lerpValue += lerpSpeed / (targetValue - tempValue) * Time.deltaTime;
			
			
			newValue = Mathf.Lerp(tempValue, targetValue, lerpValue);
			
			heroCtrl = role.GetComponent<UIHeroController> ();

			
			// Within 0.01 of the target the value snaps to the target and the animation stops.
			if (Mathf.Abs(targetValue - newValue) <= 0.01f){
				newValue = targetValue;
				lerpValue = 0.0f;
				isLerp = false;
			}
			

			// Only the fractional part fills the bar, so 2.2 shows as 0.2.
			int temp = (int)newValue;
			expBar.value = newValue - temp;

			// A fill lower than the last frame's means a level boundary was crossed. If no
			// "effect" child exists, the victory animation, the level-up effect and the sound
			// play, and isJump starts the timer that cleans them up. The sound plays only when
			// "HomeRoot" or "WorldRoot" is registered.
			if(expBar.value < preValue){
				if(avatorRoot.FindChild("effect") == null){
					heroCtrl.setBaseAnimation("shengli",1.0f);
					playIdle = false;
					isJump = true;
					effect = Instantiate(heroLevelUpEffect) as GameObject;
					LuaUtil.initGameObject(effect, avatorRoot, "effect");
					object heroListObj = null;
					if(FennoDexApplication.Instance.Variables.TryGetValue("HomeRoot", out heroListObj)){
						GameObject HomeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
						HomeController hc = HomeRoot.GetComponent<HomeController>();
						AudioManager.instance.playUiSound("heroUp-1", this.gameObject, false);
						
					}else if(FennoDexApplication.Instance.Variables.TryGetValue("WorldRoot", out heroListObj)){
						GameObject WorldRoot = FennoDexApplication.Instance.Variables["WorldRoot"] as GameObject;
						WorldController hc = WorldRoot.GetComponent<WorldController>();
						AudioManager.instance.playUiSound("heroUp-1", this.gameObject, false);
						
					}
				}
				

					

			}

			preValue = expBar.value;
		}
		
		// After jumpTime seconds the effect is destroyed and idle and normal input resume.
		if (isJump) {
			
			timer += Time.deltaTime;
			if(timer >= jumpTime){
				timer = 0.0f;
				isJump = false;
				isShengji = false;
				playIdle = true;
				Destroy(effect);



			}
		}
	}



	/// <summary>
	/// Rebuilds the fetter list from heroSpec.Fetters. Entries equal to "null" or empty, and those
	/// without an IHeroFetter spec, are skipped.
	/// </summary>
	private void createHeroFetterItem(){





		// DestroyImmediate is needed here: Destroy is deferred, so childCount would never drop and
		// the loop would not end.
		while (fetterTrans.childCount != 0) {
			DestroyImmediate (fetterTrans.GetChild (0).gameObject);
		}
		bool isRanked = false;
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables ["isFriendHome"];
		DPlayerProfile playerProfile = HomeController.getPlayerProfile (isFriendHome);
		// isRanked is true only for a hero owned by the current profile that has no HomeId and is
		// not in "HeroBagList".
		if (heroData.OwnerId_K == playerProfile.Id_I) {


						List<DHero> heroBagData = FennoDexApplication.Instance.Variables ["HeroBagList"] as List<DHero>;
						object packageHero = LuaUtil.getValueWithIdFromList (heroBagData, "Id_I", heroData.Id_I);
		
						if (heroData.HomeId == string.Empty && packageHero == null) {
								isRanked = true;			
						}
				}


		for (int i = 0; i < heroSpec.Fetters.Length; i++) {
			if (heroSpec.Fetters [i] != "null" && heroSpec.Fetters [i] != string.Empty) {
				IHeroFetter hfspec = FennoDexApplication.getSpecItem<IHeroFetter>(heroSpec.Fetters[i]);
				if(hfspec != null){
					GameObject fetterTItem = Instantiate(fettetItem) as GameObject;
					LuaUtil.initGameObject(fetterTItem, fetterTrans);
					UIHeroFetterItemController hfic = fetterTItem.GetComponent<UIHeroFetterItemController>();

					hfic.setData(hfspec, isRanked);
				}
			}
		}

		// The grid is enabled after all items exist so it lays them out.
		fetterTrans.GetComponent<UIGrid> ().enabled = true;



	}

}
