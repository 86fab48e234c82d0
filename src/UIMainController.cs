/*
 * Drives the main in-game HUD. It is a singleton component that is created once from the "Global"
 * bundle prefab, then fills the resource labels, the level, experience and power bars, and a set
 * of badge and shortcut icons from shared state in FennoDexApplication.Instance.Variables. Most
 * readers look up "isFriendHome" there and fetch the matching profile through HomeController, so
 * the HUD shows either the player's own data or a visited friend's. init sets everything up and
 * chooses between the home layout and the friend layout. OnEnable refreshes the badges, and Update
 * rechecks tasks and the holiday entry about every five seconds.
 */
using UnityEngine;
using System;
using FennoDex.Application;
using FennoDex.Resource;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.UI;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.model.thrift.@global;
using com.model.bean.game;
using System.Collections.Generic;

/// <summary>
/// The public fields are assigned on the MainUI prefab, and the methods below use them without null
/// checks.
/// </summary>
public class UIMainController : UIController {

    /// <summary>
    /// Set only by createMainUI, so Instance returns null until createMainUI has run.
    /// </summary>
    private static UIMainController _instance = null;
    public static UIMainController Instance
    {
        get
        {
            return UIMainController._instance;
        }
    }
    public UILabel goldLabel;
	public UILabel diamondLabel;
	public UILabel heizuanLabel;
    public UILabel friendshipLabel;
    public UILabel experienceLabel;
	public UILabel actionLabel;

    
	public GameObject shouHuo;
	public GameObject dungeon;
	public GameObject xiangZi;
    public UILabel taskCount;
    public GameObject taskNumIcon;

    public UILabel bagNew;
    public GameObject bagNewIcon;

	public GameObject heroNewIcon;
	public UILabel heroNew;

    public Transform powerRoot;
    public UILabel dengji;
    public UISlider expBar;

    /// <summary>
    /// Holds the last result of getCoinTargetPositionInWorld.
    /// </summary>
    private Vector3 coinTarget = Vector3.zero;
    /// <summary>
    /// Update adds Time.deltaTime to this and resets it to zero once it passes 5 seconds.
    /// </summary>
    private float timer = 0f;
    private Vector3 shouhuoPos{get; set;}
	public DPlayerProfile playerProfileData{get;set;}
	public IPlayer playerInfo{get;set;}
    public bool isFriend {get; set; }				// 是否好友

    /// <summary>
    /// Loaded in init from spec "constant-20". Its Value is the gold cap read by updateCoinLabel
    /// and SetGoldAndDiamondAndFriend, so those two must not run before init.
    /// </summary>
    private IConstant constInfo;
    public UILabel daojishi;
    public UILabel playerName;
    public UILabel friendName;

	public GameObject right; 
	public GameObject rightBottom;
	public GameObject friendRightBottom;
    public GameObject leftBottom;
	public GameObject left;
	public GameObject back;
	public GameObject noTouch;
	public Transform vipLevelParent;
	public UITexture kingHeadTex;
	public GameObject kingName;
	public Transform bossCome;
    public UIButton rebirthHero;
	public GameObject activity;
	public GameObject chongzhi;
	public GameObject vip;
	public GameObject icon;					//头像
	public GameObject activityTipIcon;		//活动完成叹号(icon上方红的)
	public GameObject topleft;
	public GameObject firstCharge;			//首冲提示
	public GameObject firstChargeIcon;		//活动完成叹号(icon上方红的)
	public GameObject receiveMeal;	//领取用餐提示
	public GameObject receiveMealIcon;		//活动完成叹号(icon上方红的)

	public GameObject signIn;				//签到
	public GameObject holidayActivity;        //(左)节日活动
	public GameObject holidayActivityRed;    //红点
	public GameObject canteenObj;             //食堂
	public GameObject canteenRed;

	public UIGrid topRightGrid;//右上功能按钮


    /// <summary>
    /// Does nothing when an instance already exists. Otherwise it instantiates the prefab under
    /// uiMainAttach, names it "MainUI" through LuaUtil, and caches its UIMainController component.
    /// </summary>
    public static void createMainUI()
    {
        if (_instance == null)
        {
          
            Transform parent = UIManager.Instance.uiMainAttach;

            UnityEngine.Object obj = ResourceManager.Instance.loadFromBundle("Global", "MainUI.prefab");
            GameObject selfObj = UnityEngine.Object.Instantiate(obj) as GameObject;
            LuaUtil.initGameObject(selfObj, parent, "MainUI");
            
            // The profile update event is addressed to the new object itself, with a delay of "0".
            GameEvent updateProfileEvent = LuaUtil.createGameEvent("Game.UpdateProfile");
            LuaUtil.setGameEventParam(updateProfileEvent, "delay", "0"); 
            EventManager.Instance.pushEvent(updateProfileEvent, selfObj);

            _instance = selfObj.GetComponent<UIMainController>();
        }
    }

	/// <summary>
	/// Reads feature flags from the world's ControlUI list: index 2 switches the canteen button and
	/// index 5 switches the receiveMeal hint. A null or short list leaves a flag at 0, which hides
	/// that object.
	/// </summary>
	void Start () {

		UIChatController.Instance.gameObject.SetActive(true);
		DWorld world = FennoDexApplication.Instance.Variables ["world"] as DWorld;
		int heroCanteenOpen = 0;
        int canTeenNoTouch = 0;
		if (world.ControlUI != null) {
			// The count checks guard each index. For example, with ControlUI = [1,1,1,0], index 2
			// gives 1 and the canteen is shown, while Count 4 < 6 leaves canTeenNoTouch at 0 and
			// receiveMeal is hidden.
			if (world.ControlUI.Count >= 3) {
				heroCanteenOpen = world.ControlUI [2];
			} 
			if(world.ControlUI.Count>=6){
				canTeenNoTouch =  world.ControlUI[5];
			}
		} 
		if (heroCanteenOpen == 0) {
			canteenObj.SetActive (false);
		} else {
			canteenObj.SetActive (true);
		}

        if (canTeenNoTouch == 0)
        {
            receiveMeal.SetActive(false);
        }
        else
        {
            receiveMeal.SetActive(true);
        }
	}

	
	/// <summary>
	/// 更新图标标记
	/// </summary>
	/// <param name="dataName">Data name.</param>
	public void updateIconMark(string dataName){
		// Returns early when "DBag" is missing or is not a DBag, because the as-cast then yields
		// null. Otherwise it routes the changed data name to the matching refresher, and names it
		// does not recognise change nothing.
		DBag dbag = FennoDexApplication.Instance.Variables ["DBag"] as DBag;
		if (dbag == null) {
			return;		
		}

		if (dataName.Equals ("EquipList") || dataName.Equals ("GemList") || dataName.Equals ("MedicaList") || dataName.Equals ("PropList")) {
			updateBagIcon ();		
		} else if (dataName.Equals ("HeroBagList")|| dataName.Equals ("HeroList")) {
			updateHeroIcon ();		
		}else if (dataName.Equals ("EquipChipList") || dataName.Equals ("HeroChipList")) {
			updateChipIcon ();		
		}
	}

	/// <summary>
	/// Compares the server's NewBag count with the count stored under "ui-bag-mark", which defaults
	/// to 0. For example, NewBag 3 against a stored 2 shows the icon, and a stored 3 hides it.
	/// </summary>
	public void updateBagIcon(){
		if (!FennoDexApplication.Instance.Variables.ContainsKey ("DBag")) {
			bagNew.gameObject.SetActive (false);
			bagNewIcon.gameObject.SetActive (false);
			return;
		} 

		DBag dbag = FennoDexApplication.Instance.Variables ["DBag"] as DBag;
		int bagCount = (int)dbag.NewBag;
		int preBagCount = 0;

		if (PlayerPrefs.HasKey ("ui-bag-mark")) {
			preBagCount = PlayerPrefs.GetInt ("ui-bag-mark");
		} 

		// Only bagNewIcon is switched on here. The bagNew label keeps whatever state it already
		// had.
		if (bagCount > preBagCount) {
			bagNewIcon.gameObject.SetActive (true);

		} else {
			bagNew.gameObject.SetActive (false);
			bagNewIcon.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Same scheme as updateBagIcon, using NewHero and the PlayerPrefs key "ui-hero-mark".
	/// </summary>
	public void updateHeroIcon(){
		if (!FennoDexApplication.Instance.Variables.ContainsKey ("DBag")) {
			heroNew.gameObject.SetActive (false);
			heroNewIcon.gameObject.SetActive (false);
			return;
		} 

		DBag dbag = FennoDexApplication.Instance.Variables ["DBag"] as DBag;
		int bagCount = (int)dbag.NewHero;
		int preBagCount = 0;

		if (PlayerPrefs.HasKey ("ui-hero-mark")) {
			preBagCount = PlayerPrefs.GetInt ("ui-hero-mark");
		} 

		if (bagCount > preBagCount) {
			heroNewIcon.gameObject.SetActive (true);

		} else {
			heroNew.gameObject.SetActive (false);
			heroNewIcon.gameObject.SetActive (false);
		}
	}

	public void updateChipIcon(){
		
	}


	/// <summary>
	/// Runs on every enable. It refreshes the badges and the profile event, then repositions
	/// topRightGrid so that buttons shown or hidden above reflow. UpdateInfo unboxes
	/// "isFriendHome", so that key must already be in Variables.
	/// </summary>
	protected void OnEnable()
	{
		updateBagIcon ();		
		updateChipIcon ();		
		updateHeroIcon ();	
		
		UpdateInfo ();
        updateCanteenRed();
        topRightGrid.Reposition();
	}
    /// <summary>
    /// rightBottom stays hidden until init switches it on again, and init does that only for the
    /// player's own home.
    /// </summary>
    void OnDisable() {

		rightBottom.SetActive (false);
    }

    /// <summary>
    /// Full HUD setup: constants, profile, bars and labels, queued events, layout choice, and the
    /// per-feature icons at the end. It unboxes "isFriendHome" and calls Equals on "current_scene",
    /// so both keys must be set before it runs.
    /// </summary>
    public void init()
    {
		string currentScene = FennoDexApplication.Instance.Variables ["current_scene"] as string;
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables ["isFriendHome"];

		constInfo = FennoDexApplication.getSpecItem<IConstant> ("constant-20");
		playerProfileData = HomeController.getPlayerProfile(isFriendHome);

        updatePlayerName(playerProfileData);
		// Spec entries are keyed by the level number as a string, for example "3" for level 3.
		playerInfo = FennoDexApplication.getSpecItem<IPlayer>(playerProfileData.Level_K.ToString());
		long preExp = (long)0;
		
		// Experience is shown relative to the previous level's Exp2, with level 1 starting from 0.
		// Example: at level 3 with level 2 Exp2 = 200, CurExp 250.3 and Exp1 = 100, the bar is
		// (251 - 200) / 100 = 0.51 and the label reads "51/100".
		if (playerProfileData.Level_K - 1 != 0) 
		{
			IPlayer preInfo = FennoDexApplication.getSpecItem<IPlayer>((playerProfileData.Level_K - 1).ToString());
			preExp = preInfo.Exp2;
		} else 
		{
			preExp = 0;
		}

		// Rounds a fractional CurExp up, so 250.3 becomes 251.
		int curExp = Mathf.CeilToInt((float)playerProfileData.CurExp);
     
        // powerRoot must have children named "zuida", "xianyou" and "Progress Bar". FindChild
        // returns null when a child is missing, and the following GetComponent call then throws.
        UILabel powerMax = powerRoot.FindChild("zuida").GetComponent<UILabel>();
        powerMax.text = playerInfo.Power.ToString();

        UILabel curPower = powerRoot.FindChild("xianyou").GetComponent<UILabel>();
        float curExpFloat = (float)curExp - (float)preExp;
        expBar.value = curExpFloat / playerInfo.Exp1;
        curPower.text = playerProfileData.CurPower.ToString();

        UISlider powerBar = powerRoot.FindChild("Progress Bar").GetComponent<UISlider>();
        // Uses float division so the slider gets a fraction, for example CurPower 30 over Power 60
        // gives 0.5.
        powerBar.value = (float)playerProfileData.CurPower / playerInfo.Power;

        SetGoldAndDiamondAndFriend();
        experienceLabel.text = (curExp - (int)preExp).ToString() + "/" + playerInfo.Exp1.ToString();
        dengji.text = playerProfileData.Level_K.ToString();

        // Besides setting the resource labels, this also hides the dungeon and shouHuo objects.
        updateCoinLabel (playerProfileData);

		// Recomputes the same bar and label values from a freshly fetched profile.
		updateRes ();

		// The chat update is queued with delay "0" and the activity tip with delay "5", both
		// addressed to this HUD object.
		GameEvent newMsg = LuaUtil.createGameEvent("Game.UpdateChat");
		LuaUtil.setGameEventParam(newMsg, "delay", "0"); 
		EventManager.Instance.pushEvent(newMsg, this.gameObject);

		GameEvent activityTip = LuaUtil.createGameEvent("Game.ActivityTip");
		LuaUtil.setGameEventParam(activityTip, "delay", "5"); 
		EventManager.Instance.pushEvent(activityTip, this.gameObject);

		
		// When visiting a friend, the activity and topleft areas are hidden and the head icon's
		// BoxCollider is disabled so it cannot be clicked.
		if (isFriendHome) {
			activity.SetActive (false);
			icon.GetComponent<BoxCollider> ().enabled = false;
			topleft.gameObject.SetActive (false);
		} else {
			activity.SetActive (true);
			icon.GetComponent<BoxCollider> ().enabled = true;
			topleft.gameObject.SetActive (true);
		}

        // The own-home layout needs both the "Home" scene and a non-friend visit. Every other
        // case, including other scenes, gets the friend layout with the box button.
        if ( currentScene.Equals("Home") && !isFriendHome)
        {
            right.gameObject.SetActive(true);
            rightBottom.SetActive(true);
            friendRightBottom.SetActive(false);
            left.gameObject.SetActive(true);
			noTouch.SetActive (false);

			// The task badge is refreshed here only for the own-home layout, although Update
			// refreshes it every five seconds in either layout.
			updateTaskCount(playerProfileData);
			DBag dbag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
        }
        else
        {
            left.gameObject.SetActive(false);
            right.gameObject.SetActive(false);
            rightBottom.SetActive(false);
            friendRightBottom.SetActive(true);
            friendBoxIcon();
        }
		// These run in both layouts.
		setVipLevel ();
		initFirstCharge ();
		initSignIconMark ();
		setKingHeadTexture ();
		setKingNameUI ();
		setDungeonBossCome ();
		judgeHolidyActivity();

        UIChatController.Instance.changeChannel();
    }

    /// <summary>
    /// With no "haveBoxDungeonLayer" entry, or with an empty list, the friend box button shows
    /// "kaibaoxiang4" and is disabled. A non-empty list shows "kaibaoxiang3" and enables it.
    /// </summary>
    public void friendBoxIcon()
    {
        List<DDungeon> dungeonList = HomeController.getDungeonList(isFriend);
        DPlayerProfile playerProfile = HomeController.getPlayerProfile(false);
        if (!FennoDexApplication.Instance.Variables.ContainsKey("haveBoxDungeonLayer"))
        {
            // The Background sprite and the button's normalSprite are set together, so the button
            // does not change back to an older sprite when it returns to its normal state.
            friendRightBottom.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "kaibaoxiang4";
            friendRightBottom.GetComponent<UIButton>().normalSprite = "kaibaoxiang4";
            friendRightBottom.GetComponent<UIButton>().isEnabled = false;

            return;
        }
        List<int> haveBoxDungeonLayer = FennoDexApplication.Instance.Variables["haveBoxDungeonLayer"] as List<int>;
        if (haveBoxDungeonLayer.Count != 0)
        {
            friendRightBottom.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "kaibaoxiang3";
            friendRightBottom.GetComponent<UIButton>().normalSprite = "kaibaoxiang3";
            friendRightBottom.GetComponent<UIButton>().isEnabled = true;
        }
        else
        {
            friendRightBottom.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "kaibaoxiang4";
            friendRightBottom.GetComponent<UIButton>().normalSprite = "kaibaoxiang4";
            friendRightBottom.GetComponent<UIButton>().isEnabled = false;
        }
    }

	/// <summary>
	/// Projects the gold label's position through the UI camera to screen space, then back into the
	/// given world camera. ScreenToWorldPoint uses the screen point's z as the distance from
	/// worldCamera. The result is also cached in coinTarget.
	/// </summary>
	public Vector3 getCoinTargetPositionInWorld(Camera worldCamera)
	{
		 Vector3 cameraVector = UINode.uiCamera.GetComponent<Camera>().WorldToScreenPoint(goldLabel.transform.position);
       	 coinTarget = worldCamera.ScreenToWorldPoint(cameraVector);
     	
		return coinTarget;
	}
	

	/// <summary>
	/// Same experience and power refresh as init, without the layout work. It relies on constInfo
	/// having been set by init, through SetGoldAndDiamondAndFriend.
	/// </summary>
	public void updateRes()
	{
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables ["isFriendHome"];
		playerProfileData = HomeController.getPlayerProfile(isFriendHome);
		playerInfo = FennoDexApplication.getSpecItem<IPlayer>(playerProfileData.Level_K.ToString());
		long preExp = (long)0;
		
		if (playerProfileData.Level_K - 1 != 0) 
		{
			IPlayer preInfo = FennoDexApplication.getSpecItem<IPlayer>((playerProfileData.Level_K - 1).ToString());
			preExp = preInfo.Exp2;
		} else {
			preExp = 0;
		}
		DBag dbag = FennoDexApplication.Instance.Variables ["DBag"] as DBag;
		
		int curExp = Mathf.CeilToInt((float)playerProfileData.CurExp);

        UILabel powerMax = powerRoot.FindChild("zuida").GetComponent<UILabel>();
        powerMax.text = playerInfo.Power.ToString();

        UILabel curPower = powerRoot.FindChild("xianyou").GetComponent<UILabel>();
        float curExpFloat = (float)curExp - (float)preExp;
        expBar.value = curExpFloat / playerInfo.Exp1;
        curPower.text = playerProfileData.CurPower.ToString();

        UISlider powerBar = powerRoot.FindChild("Progress Bar").GetComponent<UISlider>();
        powerBar.value = (float)playerProfileData.CurPower / playerInfo.Power;
		
        SetGoldAndDiamondAndFriend();
        experienceLabel.text = (curExp - (int)preExp).ToString() + "/" + playerInfo.Exp1.ToString();
        dengji.text = playerProfileData.Level_K.ToString();
	}

    /// <summary>
    /// The rebirthHero button is enabled only above level 5, that is, from level 6. The first time
    /// this happens, "ui-rebirth" is stored as 1.
    /// </summary>
    public void UpdateInfo()
    {
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables ["isFriendHome"];
        playerProfileData = HomeController.getPlayerProfile(isFriendHome);
        if (playerProfileData.Level_K > 5 )  
        {
            rebirthHero.isEnabled = true;
            if (!PlayerPrefs.HasKey("ui-rebirth"))
            {
                PlayerPrefs.SetInt("ui-rebirth", 1);
            }
            else if(PlayerPrefs.HasKey("ui-rebirth"))
            {
                int rebirthMark = PlayerPrefs.GetInt("ui-rebirth");
            }
     
        }
        else
        {
            rebirthHero.isEnabled = false;
        }

        // Queues another profile update with a five-second delay, addressed to this HUD object.
        GameEvent eventObj = LuaUtil.createGameEvent("Game.UpdateProfile");
        LuaUtil.setGameEventParam(eventObj, "delay", "5"); 
        EventManager.Instance.pushEvent(eventObj, this.gameObject);
    }

    public void UpdateChat()
    {
    


    }

    /// <summary>
    /// Values come from the profile fetched again through "isFriendHome". CurRes must hold at least
    /// two entries, and a third one is optional.
    /// </summary>
    public void updateCoinLabel(DPlayerProfile playerData)
    {
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables ["isFriendHome"];
		playerProfileData = HomeController.getPlayerProfile(isFriendHome);
		

		bool isFighting = false;
		bool isGet = false;
		

        dungeon.SetActive(false);
		shouHuo.SetActive(false);

		List<long> curRes = playerProfileData.CurRes;
		
		// Gold above the constant-20 cap is shown as the fixed text "999999999". For example, with
		// a cap of 1000, a gold value of 1500 shows that text and a value of 800 shows "800".
		if (curRes[0] > constInfo.Value)
		{
            goldLabel.text = "999999999";
		}
		else
		{
			goldLabel.text = curRes[0].ToString();
		}
      
		diamondLabel.text = curRes[1].ToString();
		

        // When the third resource entry is missing, heizuanLabel shows "0".
        if (playerProfileData.CurRes.Count > 2)
        {
            heizuanLabel.text = playerProfileData.CurRes[2].ToString();
        }
        else
        {
            heizuanLabel.text = "0";
        }
    }

    /// <summary>
    /// Polls about every five seconds. Because the timer resets to 0 rather than subtracting 5, the
    /// overshoot is dropped: frames at 4.98 s and then 5.01 s fire at 5.01 s, and counting starts
    /// again from 0.
    /// </summary>
    void Update() 
    {
		timer += Time.deltaTime;
		if (timer > 5) {
			bool isFriendHome = (bool)FennoDexApplication.Instance.Variables ["isFriendHome"];
			DPlayerProfile playerProfileData = HomeController.getPlayerProfile(isFriendHome);
			updateTaskCount(playerProfileData);
			judgeHolidyActivity();
			timer = 0f;
		}
    }

	/// <summary>
	/// Both flags, "Luxury_gift" and "Exchange_activity", must be present in Variables as bools.
	/// Either one being true turns the activity badge on before the task scan starts.
	/// </summary>
	public void updateTaskCount(DPlayerProfile playerProfile)
	{
		List<DTask> task = playerProfile.TaskList;
		bool haveFinishNewTask = false;
		bool haveFinishDailyTask = false;
		bool luxuryActivity = (bool)FennoDexApplication.Instance.Variables["Luxury_gift"];
		bool exchangeActivity = (bool)FennoDexApplication.Instance.Variables["Exchange_activity"];
		if (luxuryActivity || exchangeActivity) {
			haveFinishDailyTask = true;
		}

		// With a null TaskList, the method returns without touching either icon, so the icons keep
		// their previous state.
		if (task == null) {
			return;
		}

		// Tasks whose spec is missing are skipped. State 3 with Type 1 to 3 sets the task badge,
		// and state 3 with Type 4 or 5 sets the activity badge. The scan stops once both flags are
		// set.
		foreach (DTask t in task) {
			ITask info = FennoDexApplication.getSpecItem<ITask>(t.RefId);
			
			if(info == null){
				continue;	
			}

			if(!haveFinishNewTask && t.State == 3)
			{
				if(info.Type == 1 || info.Type == 2 || info.Type == 3)
				{
					haveFinishNewTask = true;
				}
			}

			if(!haveFinishDailyTask && t.State == 3)
			{
				if(info.Type == 4 || info.Type == 5)
				{
					haveFinishDailyTask = true;
				}
			}

			if (haveFinishNewTask && haveFinishDailyTask)
			{
				break;
			}
		}

		// Hiding also hides the taskCount label, while showing switches on only the icon.
		if (haveFinishNewTask) {
            taskNumIcon.SetActive(true);
		} else {
            taskNumIcon.SetActive(false);
			taskCount.gameObject.SetActive (false);
		}

		if (haveFinishDailyTask) {
			activityTipIcon.SetActive(true);
		} else {
			activityTipIcon.SetActive(false);
		}
	}

    public void updatePlayerName(DPlayerProfile playerProfileData)
    {
            playerName.text = playerProfileData.NickName_K;
    }


    /// <summary>
    /// Same gold cap and third-entry rules as updateCoinLabel, but it does not hide dungeon or
    /// shouHuo.
    /// </summary>
    public void SetGoldAndDiamondAndFriend()
    {
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables ["isFriendHome"];
		playerProfileData = HomeController.getPlayerProfile(isFriendHome);

        if (playerProfileData.CurRes[0] > constInfo.Value)
        {
            goldLabel.text = "999999999";
        }
        else
        {
            goldLabel.text = playerProfileData.CurRes[0].ToString();
        }

        diamondLabel.text = playerProfileData.CurRes[1].ToString();


        if (playerProfileData.CurRes.Count > 2)
        {
            heizuanLabel.text = playerProfileData.CurRes[2].ToString();
        }
        else {
            heizuanLabel.text = "0";
        }
    }


    /// <summary>
    /// Always reads the player's own profile from "DPlayerProfile", whatever "isFriendHome" says.
    /// After reporting to the native layer, it asks the application object to pop "UICombatLevelUp"
    /// from the "Global" bundle, passing preLevel.
    /// </summary>
    public void setUIKingdomLevelUp(int preLevel)
    {
        DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        TELROLIX.Native.NativeCaller.submitLoginGameRole("3");
        TELROLIX.Native.GameDataStatistics.setLevel(playerProfile.Level_K);
        GameEvent levelUpEvent = LuaUtil.createGameEvent("Game.PopUI");
		levelUpEvent.Param.Add("uiName", "UICombatLevelUp");
		levelUpEvent.Param.Add("bundleName", "Global");
		levelUpEvent.Param.Add("param", preLevel);
        EventManager.Instance.pushEvent(levelUpEvent, FennoDexApplication.Instance.gameObject);
    }

  
	/// <summary>
	/// vipLevelParent must have children named "0" to "15". Exactly the child matching VipLevel
	/// stays active, and a level outside 0 to 15 leaves all of them hidden.
	/// </summary>
	public void setVipLevel()
	{
		DVip vipInfo = FennoDexApplication.Instance.Variables ["DVip"] as DVip;

        for (int i = 0; i <= 15; i++)
        {
             Transform child = vipLevelParent.FindChild(i.ToString());
            child.gameObject.SetActive(false);
            if (i == vipInfo.VipLevel)
            {
                child.gameObject.SetActive(true);
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
	}

    public void initReceiveMeal()
    {
        
    }

    /// <summary>
    /// Decides whether to show the first-charge entry by checking gift shop specs with Type &lt;= 1
    /// against a purchase threshold.
    /// </summary>
    public void initFirstCharge()
	{
        DPlayerProfile playerInfo = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        DVip vipInfo = FennoDexApplication.Instance.Variables["DVip"] as DVip;
        DWorld world = FennoDexApplication.Instance.Variables["world"] as DWorld;

        int purchasedCount = 0;
        int gayGiftShopCount = 1;
        bool newActive = (bool)FennoDexApplication.Instance.Variables["New_Gift"];
        // The threshold comes from ControlUI index 4 when the list has at least five entries, and
        // is 1 otherwise.
        if (world.ControlUI != null && world.ControlUI.Count >= 5) {
            gayGiftShopCount = world.ControlUI[4];
		}

        bool isShow = true;

        Dictionary<string, object>.ValueCollection collection = FennoDexApplication.getAllSpecItem<IGiftShop>();
        // Stops at the first qualifying gift bought fewer times than the threshold and shows the
        // entry. Example: with threshold 1, gift A bought once and gift B never bought, A leaves
        // isShow false, then B counts 0 < 1 and the loop breaks with isShow true. With no
        // qualifying gifts at all, isShow stays true.
        foreach (IGiftShop info in collection) {
            if (info.Type <= 1) {
                // A missing mark, or a mark below 1, counts as 0 purchases.
                if (vipInfo.PurchasedGiftsMark != null && vipInfo.PurchasedGiftsMark.ContainsKey(info.Id))
                {
                    if (vipInfo.PurchasedGiftsMark[info.Id] >= 1)
                    {
                        purchasedCount = vipInfo.PurchasedGiftsMark[info.Id];
                    }
                    else
                    {
                        purchasedCount = 0;
                    }
                }
                else {
                     purchasedCount = 0;;
                }
                
                if (purchasedCount >= gayGiftShopCount)
                {
                    isShow = false; 
                }
                else
                {
                    isShow = true;
                    break;
                }

                
        
            }
        }


        if (!isShow)
        {
            firstCharge.SetActive(false);
        }
        else
        {
            
            // The exclamation badge follows the "New_Gift" flag only while the entry itself is
            // shown.
            if (newActive == false)
            {
                firstChargeIcon.SetActive(false);
            }
            else
            {
                firstChargeIcon.SetActive(true);
            }
            firstCharge.SetActive(true);
            

		
        }
	}

	/// <summary>
	/// The sign-in shortcut is shown only while HaveSignIn is 0.
	/// </summary>
	public void initSignIconMark(){
		DPlayerProfile playerInfo = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;

		if (playerInfo.HaveSignIn != 0) {
			signIn.SetActive(false);
		} else {
			signIn.SetActive(true);
		}
	}

	public void setKingNameUI()
	{
		kingName.SetActive (false);
	}

	/// <summary>
	/// Runs only when "DKingdom" exists. The generated texture is later destroyed in OnDestroy.
	/// </summary>
	public void setKingHeadTexture()
	{
		if (FennoDexApplication.Instance.Variables.ContainsKey("DKingdom"))
		{
			DKingdom kingdomInfo = HomeController.getKingdom(isFriend);
		
			kingHeadTex.mainTexture = UIKingdomController.generateKingHeadTexture(kingdomInfo, true, UIRoleController.CS_KING_HEAD);
		}
	}

    /// <summary>
    /// 副本大厅boss降临标记
    /// </summary>
    public void setDungeonBossCome()
    {
         List<DDungeon> dungeonList = FennoDexApplication.Instance.Variables["DungeonList"] as List<DDungeon>;

            bossCome.gameObject.SetActive(false);
    }

	/// <summary>
	/// Always checks the player's own task list. Tasks whose RefId does not start with "task-"
	/// count for the holiday entry, and its red dot shows when any of them is in state 3.
	/// </summary>
	public void judgeHolidyActivity(){
        DPlayerProfile playerInfo = HomeController.getPlayerProfile(false);
        List<DTask> showTask = new List<DTask>();

        bool haveFinishDailyTask = false;

        for (int i = 0; playerInfo.TaskList != null && i < playerInfo.TaskList.Count; i++)
        {
            if (!playerInfo.TaskList[i].RefId.StartsWith("task-"))
            {
                showTask.Add(playerInfo.TaskList[i]);
                
            }
        }

        if (showTask.Count != 0)
        {
            holidayActivity.SetActive(true);
            topRightGrid.Reposition();
            for (int i = 0; i < showTask.Count; i++)
            {
                if (showTask[i].State == 3)
                {
                    haveFinishDailyTask = true;
                    break;
                }
            }

            if (haveFinishDailyTask)
            {
                holidayActivityRed.SetActive(true);
            }
            else
            {
                holidayActivityRed.SetActive(false);
            }
        }
        else
        {
            // The grid is repositioned right away when the entry is hidden, and again at the end
            // in every case.
            if (holidayActivity.activeSelf)
            {
                holidayActivity.SetActive(false);
                topRightGrid.Reposition();
            }
        }
        topRightGrid.Reposition();
	}

    /// <summary>
    /// The red dot shows on the first call while the "canteenRed" key is absent, and that call then
    /// sets the key. For example, the first OnEnable shows the dot, and the next one finds the key
    /// and hides it.
    /// </summary>
    public void updateCanteenRed() {
        if (FennoDexApplication.Instance.Variables.ContainsKey("canteenRed"))
        {
            canteenRed.SetActive(false);
        }
        else {
            canteenRed.SetActive(true);
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "canteenRed", true);
        }
    }

    /// <summary>
    /// Destroys the texture held by kingHeadTex, including one assigned by setKingHeadTexture, and
    /// clears the reference.
    /// </summary>
    void OnDestroy() 
    {

        if (kingHeadTex.mainTexture != null)
        {
            Destroy(kingHeadTex.mainTexture);
            kingHeadTex.mainTexture = null;
        }
      
    }

    void bottemRight()
    {


    }

}
