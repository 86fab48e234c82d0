/*
 * Drives the activity screen: it groups the player's tasks into activity codes, builds one tab
 * icon per code, and fills one of several panels with item prefabs for the chosen code. init reads
 * each task's spec, maps its Type and first condition parameter to a code, sorts the distinct
 * codes, creates the icons through sortActivity and opens the lowest code through initBeginDetail.
 * Each init...Activity method picks a panel with changeBaseboard, clears its grid, pulls the
 * sorted tasks with getTaskList and instantiates one item per task. getTaskList also stores the
 * code in curType and replaces the shared taskList. The open-guards, updateMarkIcon, judgeHide and
 * createHideTaskVertival all read these two fields, so whichever call ran last decides what they
 * see.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Util;
using LitJson;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIActivityController : UIController
{
	/// <summary>
	/// Icon prefab cloned once per activity code in sortActivity; each clone must carry
	/// UIActivityIconItemControllercs.
	/// </summary>
	public UnityEngine.Object activityIconObj;
	/// <summary>
	/// activityItem1 is the vertical task item used by most panels and by createHideTaskVertival;
	/// activityItem2 is the horizontal growth plan item and activityItem3 the gift shop item of the
	/// luxury gift panel.
	/// </summary>
	public UnityEngine.Object activityItem1;
	public UnityEngine.Object activityItem2;
	public UnityEngine.Object activityItem3;
	/// <summary>
	/// Panels are stored from index zero but chosen one-based by changeBaseboard; baseGridTran must
	/// hold each panel's grid at the same index, and each grid's parent must carry a UIScrollView.
	/// </summary>
	public GameObject[] baseboard;
	public Transform[] baseGridTran;
	/// <summary>
	/// Codes 1–5 come from task Type 5 using the first condition parameter as it is, 51–56 from
	/// Type 4 plus 50, and 101–108 from Type 7 plus 100. init and getTaskList each repeat this
	/// mapping, so any change must be made in both.
	/// </summary>
	public enum activityType {
		ACTIVITY_NEWWALFE = 1, 
		ACTIVITY_LEVELAWARD = 2, 
		ACTIVITY_ATTENDANCE = 3, 
		ACTIVITY_VIPWALFE = 4,
		ACTIVITY_GROWTHPLAN = 5,
		ACTIVITY_CHARGEFEEDBACK = 51,
		ACTIVITY_DAILYCHARGE = 52,
		ACTIVITY_CONSUMERFEEDBACK = 53,
		ACTIVITY_EMIGRATED = 54,
		ACTIVITY_HOLIDAY = 55,
		ACTIVITY_CHARGE_DAYS = 56,
		CLC_ACTIVITY_CHARGEFEEDBACK = 101,
		CLC_ACTIVITY_DAILYCHARGE = 102,
		CLC_ACTIVITY_CONSUMERFEEDBACK = 103,
		CLC_ACTIVITY_EMIGRATED = 104,
		CLC_ACTIVITY_HOLIDAY = 105,
		CLC_ACTIVITY_CHARGE_DAYS = 106,
		CLC_ACTIVITY_EXCHANGE = 107,
		CLC_ACTIVITY_LUXURY_GIFT = 108
	}

	//Detail
	public UILabel activityName_1;
	/// <summary>
	/// Only panel 1 has the time label; every task that reaches the label rewrites it, so it ends
	/// up showing the range of the last such task.
	/// </summary>
	public UILabel activityTime;
	public UILabel content_1;

	public UILabel activityName_2;
	public UILabel content_2;

	public UILabel activityName_3;
	public UILabel content_3_1;
	public UILabel content_3_2;
	public UILabel content_3_3;

	public UILabel content_4_1;
	public UILabel content_4_2;

	public UILabel activityName_5;
	public UILabel content_5_1;
	public UILabel content_5_2;

	/// <summary>
	/// VIP widgets on panel 3, filled by initVipInfo and calculateSliderPrecent.
	/// </summary>
	public UISlider vipBar;
	public Transform vipNow;
	public Transform vipWill;
	public Transform vipEvent;
	public UILabel vipLabel;
	public UILabel needDiamond;
	/// <summary>
	/// Holds the label's first text, because calculateSliderPrecent replaces the label text with
	/// the formatted result.
	/// </summary>
	private string needDiamondText;
	public Transform typeGridTrans;
	/// <summary>
	/// Set only by changeBaseboard and null until the first panel is chosen, so changeBaseboard
	/// must run before destroyGridItem or before any item is created.
	/// </summary>
	private Transform girdTrans;//描述框 格子
	/// <summary>
	/// Each getTaskList call replaces this list; the refresh paths pair it by index with the grid
	/// children, and judgeHide and createHideTaskVertival search it.
	/// </summary>
	private List<DTask> taskList = new List<DTask>();//正在执行的task列表
	/// <summary>
	/// Distinct codes, sorted ascending in init; typeList[0] decides the first panel.
	/// </summary>
	private List<int> typeList = new List<int>();//活动列表
	/// <summary>
	/// Keyed by activity code; only codes that received an icon have an entry, so indexing it with
	/// any other code throws KeyNotFoundException.
	/// </summary>
	private Dictionary<int, UIActivityIconItemControllercs> iconTable = new Dictionary<int, UIActivityIconItemControllercs>();
	private activityType[] states;
	/// <summary>
	/// Code most recently passed to getTaskList; the init...Activity guards compare against it to
	/// skip rebuilding a panel that is already open.
	/// </summary>
	private activityType curType;
	JsonData str;


	private void Start()
	{
		initBackground();
	}
	
	public override void init (object param)
	{
		var playerProfile = HomeController.getPlayerProfile();

		// This local holds the profile's full list and hides the taskList field only inside this
		// method.
		var taskList = playerProfile.TaskList;

		this.states = Enum.GetValues(typeof(activityType)) as activityType[];

		this.str = FennoDexApplication.Instance.Config["string"] as JsonData;

		// Registers this controller under "activyCtrl" in the shared variables; OnDestroy removes
		// the entry again.
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "activyCtrl", this);

		foreach (DTask task in taskList) {
			var item = FennoDexApplication.getSpecItem<ITask> (task.RefId);

			if(item == null) continue;

			// int.Parse throws if the first condition parameter is not an integer. Example: a Type
			// 7 task with "4" yields 104, CLC_ACTIVITY_EMIGRATED, and a Type 4 task with "2"
			// yields 52, ACTIVITY_DAILYCHARGE. Tasks of any other Type add no code.
			int num = int.Parse(item.ConditionParam[0]);
			if (item.Type == 5){
				if(!typeList.Contains(num))
					typeList.Add(num);
			} else if (item.Type == 7) {
				num += 100;
				if(!typeList.Contains(num))
					typeList.Add(num);
			}else if (item.Type == 4){
				num += 50;
				if(!typeList.Contains(num))
					typeList.Add(num);
			}
		}

		// The ascending order fixes the icon order and makes the lowest code the tab that opens
		// first.
		typeList.Sort ();
		sortActivity ();
		// default(activityType) is 0, which matches no member, so no open-guard treats the first
		// panel as already shown.
		curType = default(activityType);

		initBeginDetail ();

	}

	private void adJustActivity()
	{
	}

	/// <summary>
	/// Creates one icon per code in typeList under typeGridTrans and stores it in iconTable. The
	/// local type is a sprite number, not a code: CLC codes 101–105 reuse sprites 2–6 from their
	/// 51–55 counterparts.
	/// </summary>
	private void sortActivity(){
		int type = 0;
		for (int i = 0; i < typeList.Count; i++) {
			GameObject iconObj = Instantiate(activityIconObj) as GameObject; 
			if(typeList[i] == (int)activityType.ACTIVITY_NEWWALFE){
				LuaUtil.initGameObject(iconObj, typeGridTrans, "NewWalfe");
				type = 7;
			}else if(typeList[i] == (int)activityType.ACTIVITY_LEVELAWARD){
				LuaUtil.initGameObject(iconObj, typeGridTrans, "LevelAward");
				type = 8;
			}else if(typeList[i] == (int)activityType.ACTIVITY_ATTENDANCE){
				LuaUtil.initGameObject(iconObj, typeGridTrans, "Attendance");
				type = 1;
			}else if(typeList[i] == (int)activityType.ACTIVITY_VIPWALFE){
				LuaUtil.initGameObject(iconObj, typeGridTrans, "VipWalfe");
				type = 9;
			}else if(typeList[i] == (int)activityType.ACTIVITY_GROWTHPLAN){
				LuaUtil.initGameObject(iconObj, typeGridTrans, "GrowthPlan");
				type = 10;
			}else if(typeList[i] == (int)activityType.ACTIVITY_CHARGEFEEDBACK){
				LuaUtil.initGameObject(iconObj, typeGridTrans, "ChargeFeedBack");
				type = 2;
			}else if(typeList[i] == (int)activityType.ACTIVITY_DAILYCHARGE){
				LuaUtil.initGameObject(iconObj, typeGridTrans, "DailyCharge");
				type = 3;
			}else if(typeList[i] == (int)activityType.ACTIVITY_CONSUMERFEEDBACK){
				LuaUtil.initGameObject(iconObj, typeGridTrans, "ConsumerFeedBack");
				type = 4;
			}else if(typeList[i] == (int)activityType.ACTIVITY_EMIGRATED){
				LuaUtil.initGameObject(iconObj, typeGridTrans, "Emigrated");
				type = 5;
			}else if(typeList[i] == (int)activityType.ACTIVITY_HOLIDAY){
				LuaUtil.initGameObject(iconObj, typeGridTrans, "Holiday");
				type = 6;
			}else if(typeList[i] == (int)activityType.CLC_ACTIVITY_CHARGEFEEDBACK){
				LuaUtil.initGameObject(iconObj, typeGridTrans, "CLC_ChargeFeedBack");
				type = 2;
			}else if(typeList[i] == (int)activityType.CLC_ACTIVITY_DAILYCHARGE){
				LuaUtil.initGameObject(iconObj, typeGridTrans, "CLC_DailyCharge");
				type = 3;
			}else if(typeList[i] == (int)activityType.CLC_ACTIVITY_CONSUMERFEEDBACK){
				LuaUtil.initGameObject(iconObj, typeGridTrans, "CLC_ConsumerFeedBack");
				type = 4;
			}else if(typeList[i] == (int)activityType.CLC_ACTIVITY_EMIGRATED){
				LuaUtil.initGameObject(iconObj, typeGridTrans, "CLC_Emigrated");
				type = 5;
			}else if(typeList[i] == (int)activityType.CLC_ACTIVITY_HOLIDAY){
				LuaUtil.initGameObject(iconObj, typeGridTrans, "CLC_Holiday");
				type = 6;
			}else if(typeList[i] == (int)activityType.CLC_ACTIVITY_LUXURY_GIFT){
				LuaUtil.initGameObject(iconObj, typeGridTrans, "Luxury_Gift");
				type = 11;
			}else if(typeList[i] == (int)activityType.CLC_ACTIVITY_EXCHANGE){
				LuaUtil.initGameObject(iconObj, typeGridTrans, "CLC_EXCHANGE");
				type = 12;
			}else{
				// Codes with no icon, such as the charge-days codes 56 and 106, are destroyed and
				// skipped, so they get no iconTable entry.
				Destroy(iconObj);
				continue;
			}
			UIActivityIconItemControllercs iconItem = iconObj.GetComponent<UIActivityIconItemControllercs>();
			// Add throws on a duplicate key; init removes duplicates from typeList, so each code
			// reaches this line once.
			iconTable.Add(typeList[i], iconItem);
			iconItem.ctrl = this; 
			// getTaskList also changes curType and taskList here. When the loop ends they belong
			// to the last icon; init then clears curType so that initBeginDetail opens the first tab.
			iconItem.setData(getTaskList(typeList[i]));
			if(type == 12){
				// The exchange and luxury gift icons take their mark from a shared variable that
				// must hold a boxed bool for the cast to succeed. initExchangeActivity and
				// initLuxuryGiftActivity set these flags to false when their panels open.
				bool state = (bool)FennoDexApplication.Instance.Variables["Exchange_activity"] ;
				iconItem.iconMark.SetActive(state);
			} else if (type == 11) {
				bool state = (bool)FennoDexApplication.Instance.Variables["Luxury_gift"] ;
				iconItem.iconMark.SetActive(state);
			}
			iconItem.icon.spriteName = "huodongicon" + type.ToString();
			// The button's normal sprite gets the same name, so button state changes keep this
			// icon's sprite.
			UIButton btn = iconItem.icon.gameObject.GetComponent<UIButton>();
			btn.normalSprite  = "huodongicon" + type.ToString();
		}

	}
	
	/// <summary>
	/// Refreshes the open code's icon from a freshly fetched list. getTaskList stores the same code
	/// back into curType but replaces taskList, and curType must have an iconTable entry.
	/// </summary>
	public void updateMarkIcon(){
		iconTable[(int)curType].setData(getTaskList((int)curType));
	}

	/// <summary>
	/// Follows the pattern shared by the builders below: return if this code is already open,
	/// choose a panel, clear its grid, fetch the tasks (which sets curType) and add one vertical
	/// item per task, named after its RefId.
	/// </summary>
	public void initAttendanceActivity(){
		if (curType == activityType.ACTIVITY_ATTENDANCE) {
			return;
		}
		// Panel 2 holds only a name and a description; initNewWalfeActivity,
		// initLevelAwardActivity and initExchangeActivity also use it.
		changeBaseboard (2);
		destroyGridItem (girdTrans);
		this.taskList = getTaskList ((int)(activityType.ACTIVITY_ATTENDANCE));

		activityName_2.text = JsonUtil.getString("ui.activity.name.Attendance");
		content_2.text = JsonUtil.getString("ui.activity.description.Attendance");
		foreach (var task in taskList) {
			var spec = FennoDexApplication.getSpecItem<ITask>(task.RefId);
			GameObject taskItem = Instantiate(activityItem1) as GameObject;
			LuaUtil.initGameObject(taskItem, girdTrans, task.RefId);
			UIActivityVerticaltemControllercs item = taskItem.GetComponent<UIActivityVerticaltemControllercs>();
			item.setData(task,"ui.task.description." + task.RefId);
		}
		var grid = girdTrans.gameObject.GetComponent<UIGrid>();
		grid.gameObject.SetActive(true);
		// Reposition arranges the children created above, so it must come after them.
		grid.Reposition ();
	}

	/// <summary>
	/// acType is 51 or 101, so this method serves both charge feedback codes; each code has its own
	/// open-guard.
	/// </summary>
	public void initChargeFeedBackActivity(int acType){
		if (curType == (activityType)acType) {
			return;
		}
		// Panel 1 carries the time label filled by the time-limited activities: charge feedback,
		// daily charge, consumer feedback, emigrated and holiday.
		changeBaseboard (1);
		destroyGridItem (girdTrans);
		this.taskList = getTaskList (acType);

		activityName_1.text = JsonUtil.getString("ui.activity.name.ChargeFeedBack");
		content_1.text = JsonUtil.getString("ui.activity.description.ChargeFeedBack");
		foreach (var task in taskList) {
			var spec = FennoDexApplication.getSpecItem<ITask>(task.RefId);
			// A task stays hidden until its prerequisite is completed; judgeHide reads taskList,
			// which getTaskList set to this activity's list just above.
			if (judgeHide(spec)) {
				continue;
			}
			string[] timeArray = judgeType(spec,task);
			// The label is rewritten for each shown task, so the last shown task's range remains;
			// if every task is hidden, the label keeps its previous text.
			activityTime.text = JsonUtil.getString ("ui.activity.time") + getActivityTime (timeArray[0])+ " - " + getActivityTime (timeArray[1]);
			
			GameObject taskItem = Instantiate(activityItem1) as GameObject;
			LuaUtil.initGameObject(taskItem, girdTrans, task.RefId);
			UIActivityVerticaltemControllercs item = taskItem.GetComponent<UIActivityVerticaltemControllercs>();
			item.setData(task,"ui.task.description." + task.RefId);
		}
		var grid = girdTrans.gameObject.GetComponent<UIGrid>();
		grid.gameObject.SetActive(true);
		grid.Reposition ();
	}

	public void initDailyChargeActivity(int acType){
		if (curType == (activityType)acType) {
			return;
		}
		changeBaseboard (1);
		destroyGridItem (girdTrans);
		// Tasks for the matching charge-days event are added below the daily-charge tasks. The
		// choice follows acType.
		List<DTask> list = new List<DTask>();
		// The charge-days list is fetched first because getTaskList overwrites curType and
		// taskList. Fetching acType last leaves curType at 52 or 102, which have icons, so
		// updateMarkIcon and the guards see the daily charge code; reversed, curType would be 56
		// or 106, which have no iconTable entry.
		if(acType == (int)activityType.ACTIVITY_DAILYCHARGE){
			list = getTaskList((int)activityType.ACTIVITY_CHARGE_DAYS);
		}else{
			list = getTaskList ((int)activityType.CLC_ACTIVITY_CHARGE_DAYS);
		}
		this.taskList = getTaskList (acType);
		// ListConsumerFeedBacK replaces the order set by getTaskList: tasks still go by state, but
		// ties go by the number after the dash in RefId.
		taskList.Sort (ListConsumerFeedBacK);
		for (int i = 0; i < taskList.Count; i++) {
			Debug.Log (taskList[i].RefId + "   " + taskList[i].State);
		}
		activityName_1.text = JsonUtil.getString("ui.activity.name.DailyCharge" );
		content_1.text = JsonUtil.getString("ui.activity.description.DailyCharge");
		foreach (var task in taskList) {
			var spec = FennoDexApplication.getSpecItem<ITask>(task.RefId);
			string[] timeArray = judgeType(spec,task);
			activityTime.text = JsonUtil.getString ("ui.activity.time") + getActivityTime (timeArray[0])+ " - " + getActivityTime (timeArray[1]);
			
			GameObject taskItem = Instantiate(activityItem1) as GameObject;
			LuaUtil.initGameObject(taskItem, girdTrans, task.RefId);
			UIActivityVerticaltemControllercs item = taskItem.GetComponent<UIActivityVerticaltemControllercs>();
			item.setData(task,"ui.task.description." + task.RefId);
		}
		// The charge-days items follow the daily charge items in the same grid and keep the order
		// set by getTaskList.
		foreach (var task in list) {
			var spec = FennoDexApplication.getSpecItem<ITask>(task.RefId);
			string[] timeArray = judgeType(spec,task);
			activityTime.text = JsonUtil.getString ("ui.activity.time") + getActivityTime (timeArray[0])+ " - " + getActivityTime (timeArray[1]);
			
			GameObject taskItem = Instantiate(activityItem1) as GameObject;
			LuaUtil.initGameObject(taskItem, girdTrans, task.RefId);
			UIActivityVerticaltemControllercs item = taskItem.GetComponent<UIActivityVerticaltemControllercs>();
			item.setData(task,"ui.task.description." + task.RefId);
		}
		var grid = girdTrans.gameObject.GetComponent<UIGrid>();
		grid.gameObject.SetActive(true);
		grid.Reposition ();
	}

	/// <summary>
	/// Serves codes 53 and 103 and works like the charge feedback panel, including hiding tasks
	/// whose prerequisite is not yet met.
	/// </summary>
	public void initConsumerFeedBackActivity(int acType){
		if (curType == (activityType)acType) {
			return;
		}
		changeBaseboard (1);
		destroyGridItem (girdTrans);
		this.taskList = getTaskList (acType);
		activityName_1.text = JsonUtil.getString("ui.activity.name.ConsumerFeedBack" );
		content_1.text = JsonUtil.getString("ui.activity.description.ConsumerFeedBack");
		foreach (var task in taskList) {
			var spec = FennoDexApplication.getSpecItem<ITask>(task.RefId);
			Debug.Log (task.RefId + "  " + task.State + "  " + spec.MaxProgress);
			if (judgeHide(spec)) {
				continue;
			}
			string[] timeArray = judgeType(spec,task);
			activityTime.text = JsonUtil.getString ("ui.activity.time") + getActivityTime (timeArray[0])+ " - " + getActivityTime (timeArray[1]);
			
			GameObject taskItem = Instantiate(activityItem1) as GameObject;
			LuaUtil.initGameObject(taskItem, girdTrans, task.RefId);
			UIActivityVerticaltemControllercs item = taskItem.GetComponent<UIActivityVerticaltemControllercs>();
			item.setData(task,"ui.task.description." + task.RefId);
		}

		var grid = girdTrans.gameObject.GetComponent<UIGrid>();
		grid.gameObject.SetActive(true);
		grid.Reposition ();
	}
	//移民活动
	public void initEmigratedActivity(int acType){
		if (curType == (activityType)acType) {
			return;
		}
		changeBaseboard (1);
		destroyGridItem (girdTrans);
		// Code 54 is sorted by ListTaskEmigratedActivity in getTaskList; code 104 follows the
		// general Type 7 rule there.
		this.taskList = getTaskList(acType);
		activityName_1.text = JsonUtil.getString("ui.activity.name.EmigratedActivity");
		content_1.text = JsonUtil.getString("ui.activity.description.EmigratedActivity");
		// The time range comes from the first task alone; with no tasks the label keeps its
		// previous text and the grid stays empty.
		if (taskList.Count != 0) {
			var spec = FennoDexApplication.getSpecItem<ITask> (taskList [0].RefId);
			string[] timeArray = judgeType (spec, taskList [0]);

			activityTime.text = JsonUtil.getString ("ui.activity.time") + getActivityTime (timeArray [0]) + " - " + getActivityTime (timeArray [1]);

			for (int i = 0; i < taskList.Count; i++) {
				GameObject taskItem = Instantiate (activityItem1) as GameObject;
				LuaUtil.initGameObject (taskItem, girdTrans, taskList [i].RefId);
				UIActivityVerticaltemControllercs item = taskItem.GetComponent<UIActivityVerticaltemControllercs> ();
				item.setData (taskList[i], "ui.task.description." + taskList[i].RefId);
			}
		} 
		var grid = girdTrans.gameObject.GetComponent<UIGrid>();
		grid.Reposition ();
	}
	//假日活动
	public void initHolidayActivity(int acType){
		if (curType == (activityType)acType) {
			return;
		}
		changeBaseboard (1);
		destroyGridItem (girdTrans);
		this.taskList = getTaskList(acType);
		activityName_1.text = JsonUtil.getString("ui.activity.name.HolidayActivity");
		content_1.text = JsonUtil.getString("ui.activity.description.HolidayActivity");
		// As in initEmigratedActivity, only the first task supplies the time range; getTaskList
		// sorts holiday lists with ListCamparer, or with ListCamparerTypeSeven when the matching
		// tasks are Type 7.
		if (taskList.Count != 0) {
			var spec = FennoDexApplication.getSpecItem<ITask> (taskList [0].RefId);
			string[] timeArray = judgeType (spec, taskList [0]);
			
			activityTime.text = JsonUtil.getString ("ui.activity.time") + getActivityTime (timeArray [0]) + " - " + getActivityTime (timeArray [1]);
			
			for (int i = 0; i < taskList.Count; i++) {
				GameObject taskItem = Instantiate (activityItem1) as GameObject;
				LuaUtil.initGameObject (taskItem, girdTrans, taskList [i].RefId);
				UIActivityVerticaltemControllercs item = taskItem.GetComponent<UIActivityVerticaltemControllercs> ();
				item.setData (taskList[i], "ui.task.description." + taskList[i].RefId);
			}
		} 
		var grid = girdTrans.gameObject.GetComponent<UIGrid>();
		grid.Reposition ();
	}

	/// <summary>
	/// Builds panel 2 for code 1 the same way initAttendanceActivity builds it for code 3.
	/// </summary>
	public void initNewWalfeActivity()
	{
		if (curType == activityType.ACTIVITY_NEWWALFE) {
			return;
		}
		changeBaseboard(2);
		destroyGridItem (girdTrans);
		this.taskList = getTaskList ((int)(activityType.ACTIVITY_NEWWALFE));

		activityName_2.text = JsonUtil.getString("ui.activity.name.NewWalfe");
		content_2.text = JsonUtil.getString("ui.activity.description.NewWalfe");
		foreach (var task in taskList) {
			var spec = FennoDexApplication.getSpecItem<ITask>(task.RefId);
			Debug.Log (task.RefId + "  " + task.State + "  " + spec.MaxProgress);
			GameObject taskItem = Instantiate(activityItem1) as GameObject;
			LuaUtil.initGameObject(taskItem, girdTrans, task.RefId);
			UIActivityVerticaltemControllercs item = taskItem.GetComponent<UIActivityVerticaltemControllercs>();
			item.setData(task,"ui.task.description." + task.RefId);
		}
		var grid = girdTrans.gameObject.GetComponent<UIGrid>();
		grid.gameObject.SetActive(true);
		grid.Reposition ();
	}

	/// <summary>
	/// Builds panel 2 for code 2 the same way initAttendanceActivity does.
	/// </summary>
	public void initLevelAwardActivity() {
		if (curType == activityType.ACTIVITY_LEVELAWARD) {
			return;
		}
		changeBaseboard(2);
		destroyGridItem (girdTrans);
		this.taskList = getTaskList ((int)(activityType.ACTIVITY_LEVELAWARD));

		activityName_2.text = JsonUtil.getString("ui.activity.name.LevelAward");
		content_2.text = JsonUtil.getString("ui.activity.description.LevelAward");
		foreach (var task in taskList) {
			var spec = FennoDexApplication.getSpecItem<ITask>(task.RefId);
			GameObject taskItem = Instantiate(activityItem1) as GameObject;
			LuaUtil.initGameObject(taskItem, girdTrans, task.RefId);
			UIActivityVerticaltemControllercs item = taskItem.GetComponent<UIActivityVerticaltemControllercs>();
			item.setData(task,"ui.task.description." + task.RefId);
		}
		var grid = girdTrans.gameObject.GetComponent<UIGrid>();
		grid.gameObject.SetActive(true);
		grid.Reposition ();
	}

	/// <summary>
	/// Panel 3 lists the VIP tasks under three fixed description texts, then initVipInfo fills in
	/// the level digits and the progress bar.
	/// </summary>
	public void initVipWalfeActivity() {
		if (curType == activityType.ACTIVITY_VIPWALFE) {
			return;
		}
		changeBaseboard(3);
		destroyGridItem (girdTrans);
		this.taskList = getTaskList ((int)(activityType.ACTIVITY_VIPWALFE));
		
		activityName_3.text = JsonUtil.getString("ui.activity.name.VipWalfe");
		content_3_1.text = JsonUtil.getString("ui.activity.description.VIP1");
		content_3_2.text = JsonUtil.getString("ui.activity.description.VIP2");
		content_3_3.text = JsonUtil.getString("ui.activity.description.VIP3");
		foreach (var task in taskList) {
			var spec = FennoDexApplication.getSpecItem<ITask>(task.RefId);
			GameObject taskItem = Instantiate(activityItem1) as GameObject;
			LuaUtil.initGameObject(taskItem, girdTrans, task.RefId);
			UIActivityVerticaltemControllercs item = taskItem.GetComponent<UIActivityVerticaltemControllercs>();
			item.setData(task,"ui.task.description." + task.RefId);
		}
		var grid = girdTrans.gameObject.GetComponent<UIGrid>();
		grid.gameObject.SetActive(true);
		grid.Reposition ();

		// Runs after the grid is built and touches only the VIP widgets.
		this.initVipInfo (this.vipNow);
	}
	//成长计划
	public void initGrowthPlanActivity(){
		// If growth plan is already open, the existing horizontal items are refreshed in place,
		// with child i receiving taskList[i]. The list is not fetched again here, so the child
		// count and order must still match taskList as it currently stands.
		if (curType == activityType.ACTIVITY_GROWTHPLAN) {
			for(int i = 0; i < girdTrans.childCount; i++){
				GameObject task = girdTrans.GetChild(i).gameObject;
				UIActivityHorizontalItemControllercs hortical = task.GetComponent<UIActivityHorizontalItemControllercs>();
				hortical.setData(taskList[i],"ui.task.description." + taskList[i].RefId);
			}
			var grid = girdTrans.gameObject.GetComponent<UIGrid>();
			grid.Reposition();
		}else{
			// Otherwise panel 4 is built from activityItem2; its two texts come from growth plan
			// spec "1", using Price[1] and VipLvLimit.
			changeBaseboard(4);
			destroyGridItem (girdTrans);
			this.taskList = getTaskList ((int)(activityType.ACTIVITY_GROWTHPLAN));
			var spec = FennoDexApplication.getSpecItem<IGrowthPlan> ("1");
			int needVip = spec.VipLvLimit;
			content_4_1.text = JsonUtil.getString("ui.activity.description.GrowthPlan1",spec.Price[1]);
			content_4_2.text = JsonUtil.getString("ui.activity.description.GrowthPlan2",needVip);
			foreach (var task in taskList) {
				var task_spec = FennoDexApplication.getSpecItem<ITask> (task.RefId);
				GameObject taskItem = Instantiate(activityItem2) as GameObject;
				LuaUtil.initGameObject(taskItem, girdTrans, task.RefId);
				UIActivityHorizontalItemControllercs item = taskItem.GetComponent<UIActivityHorizontalItemControllercs> ();
				item.setData(task,"ui.task.description." + task.RefId);
			}
			var grid = girdTrans.gameObject.GetComponent<UIGrid>();
			grid.Reposition ();
		}
	}
	//兑换活动
	public void initExchangeActivity(){
		// Builds only when this panel is not already open; there is no refresh path. Opening it
		// clears the shared "Exchange_activity" flag and hides the icon mark that sortActivity set
		// from that flag.
		if(curType != activityType.CLC_ACTIVITY_EXCHANGE){
			changeBaseboard(2);
			destroyGridItem (girdTrans);
			this.taskList = getTaskList ((int)(activityType.CLC_ACTIVITY_EXCHANGE));
			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "Exchange_activity", false);
			iconTable[(int)(activityType.CLC_ACTIVITY_EXCHANGE)].iconMark.SetActive(false);
			activityName_2.text = JsonUtil.getString("ui.activity.name.Exchange");
			content_2.text = JsonUtil.getString("ui.activity.description.Exchange");
			foreach (var task in taskList) {
				var spec = FennoDexApplication.getSpecItem<ITask>(task.RefId);
				GameObject taskItem = Instantiate(activityItem1) as GameObject;
				LuaUtil.initGameObject(taskItem, girdTrans, task.RefId);
				UIActivityVerticaltemControllercs item = taskItem.GetComponent<UIActivityVerticaltemControllercs>();
				item.setData(task,"ui.task.description." + task.RefId);
			}
			var grid = girdTrans.gameObject.GetComponent<UIGrid>();
			grid.Reposition ();
		}
	}
	//炫礼活动
	public void initLuxuryGiftActivity(){
		// On first open, clears the "Luxury_gift" flag and the icon mark, then creates one gift
		// shop item per task. ConditionParam[3] of each task's spec names the IGiftShop entry, and
		// the item is named after the gift shop id.
		if (curType != activityType.CLC_ACTIVITY_LUXURY_GIFT) {
			changeBaseboard(5);
			destroyGridItem(girdTrans);
			this.taskList = getTaskList((int)(activityType.CLC_ACTIVITY_LUXURY_GIFT));
			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "Luxury_gift", false);
			activityName_5.text = JsonUtil.getString ("ui.activity.name.luxuryGift");
			content_5_1.text = JsonUtil.getString ("ui.activity.description.luxuryGift");
			content_5_2.text = JsonUtil.getString ("ui.activity.tip.luxuryGift");
			iconTable[(int)(activityType.CLC_ACTIVITY_LUXURY_GIFT)].iconMark.SetActive(false);
			for(int z=0;z<taskList.Count;z++){
				Debug.Log(taskList[z].RefId+"  "+taskList[z].State);
			}
			foreach (DTask task in taskList) {
				var spec = FennoDexApplication.getSpecItem<ITask>(task.RefId);
				var giftshop = FennoDexApplication.getSpecItem<IGiftShop>(spec.ConditionParam[3]);
				GameObject taskItem = Instantiate (activityItem3) as GameObject;
				LuaUtil.initGameObject (taskItem, girdTrans, giftshop.Id);
				UIActivityGiftShopItemControllercs item = taskItem.GetComponent<UIActivityGiftShopItemControllercs> ();
				// setTask runs before setData and passes this controller along with the spec and
				// the task.
				item.setTask (spec, task, this);
				item.setData (giftshop);
			}
			var grid = girdTrans.gameObject.GetComponent<UIGrid> ();
			grid.Reposition ();
		} else {
			// When the panel is already open, the list is fetched again and child i is paired with
			// taskList[i], so the new list must hold at least as many tasks as the grid has
			// children.
			this.taskList = getTaskList((int)(activityType.CLC_ACTIVITY_LUXURY_GIFT));
			for(int i = 0; i < girdTrans.childCount; i++){

				var spec = FennoDexApplication.getSpecItem<ITask>(taskList[i].RefId);
				var giftshop = FennoDexApplication.getSpecItem<IGiftShop>(spec.ConditionParam[3]);

				GameObject task = girdTrans.GetChild(i).gameObject;
				UIActivityGiftShopItemControllercs item = task.GetComponent<UIActivityGiftShopItemControllercs>();
				item.setTask(spec, taskList[i], this);
				item.setData(giftshop);
			}
			var grid = girdTrans.gameObject.GetComponent<UIGrid>();
			grid.Reposition();
		}
	}
	
	/// <summary>
	/// type is one-based: 1 shows baseboard[0], points girdTrans at baseGridTran[0] and hides every
	/// other panel. A value outside 1..baseboard.Length hides all panels and leaves girdTrans
	/// unchanged.
	/// </summary>
	public void changeBaseboard(int type){
		for(int n=0 ; n < baseboard.Length; n++){
			if(n+1 == type){
				baseboard[n].SetActive(true);
				girdTrans = baseGridTran[n];
				// Scrolls the newly chosen grid back to its start.
				girdTranRepostion(girdTrans);
			}else{
				baseboard[n].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Collects the profile tasks whose code, derived as in init, equals a, then sorts and returns
	/// them. It also sets curType to a and stores the list in taskList, which changes what the
	/// open-guards and updateMarkIcon see.
	/// </summary>
	public List<DTask> getTaskList(int a)
	{
		this.curType = (activityType)(a);

		var playerProfile = HomeController.getPlayerProfile();

		this.taskList = new List<DTask>();
		int type = 0;
		foreach (DTask task in playerProfile.TaskList) {
			var item = FennoDexApplication.getSpecItem<ITask>(task.RefId);
				if(item == null) continue;
				int num = int.Parse(item.ConditionParam[0]);
			if (item.Type == 4) {
				num += 50;
			}
			if(item.Type == 7){
				num += 100;
			}

			if(num == a){
				// Only Types 4, 5 and 7 are included; type keeps the Type of the last match and
				// selects the comparator below.
				if(item.Type == 7 || item.Type == 5 || item.Type == 4){
					type = item.Type ;
					taskList.Add(task);
				}
			}
		}
		// Code 54 is sorted by ListTaskEmigratedActivity and code 108 by ListCamparerRank. Every
		// other code uses ListCamparerTypeSeven when the last match is Type 7, and ListCamparer
		// otherwise.
		if (curType == (activityType.ACTIVITY_EMIGRATED)) {
			taskList.Sort (ListTaskEmigratedActivity);
		} else if (curType == (activityType.CLC_ACTIVITY_LUXURY_GIFT) ) {
			taskList.Sort (ListCamparerRank);
		}else {
			if (type == 7) {
					taskList.Sort (ListCamparerTypeSeven);
			} else {
					taskList.Sort (ListCamparer);
			}
		}

		return this.taskList;
	}

	//初始活动是什么活动
	public void initBeginDetail(){
		// Opens the panel for the lowest code. Nothing opens when there are no codes, and codes
		// with no branch here, such as 56 and 106, open nothing either.
		if(typeList.Count != 0){
			int type = typeList[0];

			if(type == (int)activityType.ACTIVITY_ATTENDANCE){
				initAttendanceActivity ();
			}else if(type == (int)activityType.ACTIVITY_NEWWALFE){
				initNewWalfeActivity();
			}else if(type == (int)activityType.ACTIVITY_LEVELAWARD){
				initLevelAwardActivity ();
			}else if(type == (int)activityType.ACTIVITY_EMIGRATED){
				initEmigratedActivity((int)(activityType.ACTIVITY_EMIGRATED));
			}else if(type == (int)activityType.ACTIVITY_HOLIDAY){
				initHolidayActivity((int)(activityType.ACTIVITY_HOLIDAY));
			}else if(type == (int)activityType.ACTIVITY_DAILYCHARGE){
				initDailyChargeActivity((int)(activityType.ACTIVITY_DAILYCHARGE));
			}else if(type == (int)activityType.ACTIVITY_CONSUMERFEEDBACK) {
				initConsumerFeedBackActivity((int)(activityType.ACTIVITY_CONSUMERFEEDBACK));
			}else if(type == (int)activityType.ACTIVITY_VIPWALFE){
				initVipWalfeActivity();
			}else if(type == (int)activityType.ACTIVITY_GROWTHPLAN){
				initGrowthPlanActivity();
			}else if(type == (int)activityType.ACTIVITY_CHARGEFEEDBACK){
				initChargeFeedBackActivity ((int)(activityType.ACTIVITY_CHARGEFEEDBACK));
			}else if(type == (int)activityType.CLC_ACTIVITY_DAILYCHARGE){
				initDailyChargeActivity((int)(activityType.CLC_ACTIVITY_DAILYCHARGE));
			}else if(type == (int)activityType.CLC_ACTIVITY_CONSUMERFEEDBACK) {
				initConsumerFeedBackActivity((int)(activityType.CLC_ACTIVITY_CONSUMERFEEDBACK));
			}else if(type == (int)activityType.CLC_ACTIVITY_EMIGRATED){
				initEmigratedActivity((int)(activityType.CLC_ACTIVITY_EMIGRATED));
			}else if(type == (int)activityType.CLC_ACTIVITY_HOLIDAY){
				initHolidayActivity((int)(activityType.CLC_ACTIVITY_HOLIDAY));
			}else if(type == (int)activityType.CLC_ACTIVITY_CHARGEFEEDBACK){
				initChargeFeedBackActivity ((int)(activityType.CLC_ACTIVITY_CHARGEFEEDBACK));
			}else if(type == (int)activityType.CLC_ACTIVITY_LUXURY_GIFT){
				initLuxuryGiftActivity();
			}else if(type == (int)activityType.CLC_ACTIVITY_EXCHANGE){
				initExchangeActivity();
			}
		}
	}
	
	public void destroyGridItem(Transform grid){
		// Children are collected first and destroyed afterwards, because DestroyImmediate removes
		// each child from the hierarchy at once and would shift the indexes of a loop over
		// GetChild. Destruction must be immediate because new items are added right after and the
		// refresh paths count grid children with childCount.
		if (grid.childCount != 0) {
			List<GameObject> listTemp = new List<GameObject>();
			for (int i = 0; i < grid.childCount; i++) {

				var trans = grid.GetChild(i).gameObject;
				listTemp.Add (trans);

			}
			
			if (listTemp.Count != 0) {
				for (int i = 0; i < listTemp.Count; i++) {
					DestroyImmediate (listTemp [i]);
				}
			}
		}
	}

	private void gropPlanDetailInfo(Transform trans){
	}

	/// <summary>
	/// Reads DVip from the shared variables and shows the current and next level as two digit
	/// sprites named "vipshuzi-" plus a digit. Example: level 12 shows 1 and 2, with 1 and 3 for
	/// the next level; level 3 shows 0 and 3, with 0 and 4 next.
	/// </summary>
	public void initVipInfo(Transform vipNow){
		var home = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		var vip = FennoDexApplication.Instance.Variables ["DVip"] as DVip;
		int nowVipLevel = vip.VipLevel;
		//rest not beyond fifteen (ride vip)
		this.vipBar.value = this.calculateSliderPrecent (vip.VipLevel, vip.VipExp);
		int hengheng = vip.VipLevel;
		if(hengheng >= 15){
			hengheng = 14;
		}
		if (nowVipLevel >= 10) {
			vipNow.FindChild ("1").GetComponent<UISprite> ().spriteName = "vipshuzi-" + nowVipLevel.ToString ().Substring (0, 1);
			vipNow.FindChild ("2").GetComponent<UISprite> ().spriteName = "vipshuzi-" + nowVipLevel.ToString ().Substring (1, 1);
			// At level 15 or above there is no next level, so the digits, the bar and both labels
			// are hidden instead.
			if(nowVipLevel < 15){
				vipWill.FindChild ("1").GetComponent<UISprite> ().spriteName = "vipshuzi-" + (nowVipLevel+1).ToString().Substring (0, 1);
				vipWill.FindChild ("2").GetComponent<UISprite> ().spriteName = "vipshuzi-" + (nowVipLevel+1).ToString().Substring (1, 1);
			}else{
				vipNow.gameObject.SetActive(false);
				vipWill.gameObject.SetActive(false);
				vipBar.gameObject.SetActive(false);
				vipLabel.gameObject.SetActive(false);
				needDiamond.gameObject.SetActive(false);
			}
		} else {
			vipNow.FindChild ("1").GetComponent<UISprite> ().spriteName = "vipshuzi-0";
			// At level 0 the ones digit of the current level is hidden, leaving only the 0 sprite.
			if(nowVipLevel == 0){
				vipNow.FindChild ("2").gameObject.SetActive(false);
			}else{
				vipNow.FindChild ("2").GetComponent<UISprite> ().spriteName = "vipshuzi-" + nowVipLevel.ToString ();
			}
			if(nowVipLevel == 9){
				vipWill.FindChild("1").GetComponent<UISprite>().spriteName = "vipshuzi-" + 1.ToString();
			}else{
				vipWill.FindChild("1").GetComponent<UISprite>().spriteName = "vipshuzi-" + 0.ToString();
			}
			vipWill.FindChild("2").GetComponent<UISprite>().spriteName = "vipshuzi-" + (nowVipLevel + 1).ToString ();
		}
	}

	//vipSlider Calculate
	private float calculateSliderPrecent(int level, long exp){
		// At level 15 or above the bar is full and the diamond hint is hidden, and no spec for the
		// next level is read.
		if (level >= 15) {
			needDiamond.gameObject.SetActive (false);
			return 1.0f;
		}
		// The label's original text is kept and used as the string key for JsonUtil.getString.
		if (needDiamondText == null) {
			needDiamondText = this.needDiamond.text;
		}
		// Progress is measured between the Exp thresholds of this level and the next. Example:
		// thresholds 100 and 300 with exp 150 give 50/200 = 0.25; the hint is formatted with (300
		// - 150) * 10 = 1500, and vipLabel reads "1500/3000".
		IVip spec = FennoDexApplication.getSpecItem<IVip> (level.ToString());
		IVip nextSpec = FennoDexApplication.getSpecItem<IVip> ((level+1).ToString());
		long nowExp = spec.Exp;
		long nextExp = nextSpec.Exp;
		var precent = (float)(exp - nowExp )/(float)(nextExp - nowExp) ;
		needDiamond.text = JsonUtil.getString(needDiamondText, ((nextExp - exp) * 10));
		vipLabel.text = (10L * exp ).ToString() + "/" + (10L * nextExp).ToString();
		return precent;
	}

	//对时间进行处理
	public string getActivityTime(string time){
		// Expects at least 12 characters holding year, month, day, hour and minute in that order;
		// "YYYYMMDDhhmmss" becomes "YYYY/MM/DD hh:mm" and anything after the minutes is dropped. A
		// shorter string makes Substring throw.
		string str = null;
		str = time.Substring (0,4) + "/" + time.Substring (4,2) + "/" + time.Substring (6,2) + " " + time.Substring (8,2) + ":" + time.Substring (10,2);
		return str;
	}

	private void OnDestroy(){
		// Undoes the registration made in init, so the shared variables stop pointing at this
		// controller once it is destroyed.
		FennoDexApplication.Instance.Variables.Remove("activyCtrl");
	}

	/// <summary>
	/// Orders tasks by state, descending, after mapping state 4 to -1, so state 4 goes last; ties
	/// go by ConditionParam[1] as an ascending integer. Example: states 1, 4, 3 come out as 3, 1,
	/// 4.
	/// </summary>
	private int ListCamparer(DTask left, DTask right) {
		int leftState = left.State;
		int rightState = right.State;
		if(leftState == 4){
			leftState = -1;
		}
		if(rightState == 4){
			rightState = -1;
		}

		
		
		int leftNum = int.Parse (FennoDexApplication.getSpecItem<ITask> (left.RefId).ConditionParam [1]);
		int rightNum = int.Parse (FennoDexApplication.getSpecItem<ITask> (right.RefId).ConditionParam [1]);
		if (leftState != rightState) {
			// Negating CompareTo turns the ascending order into a descending one.
			return -leftState.CompareTo (rightState);
		} else if (leftNum != rightNum) {
			return leftNum.CompareTo (rightNum);
		} else {
			return 0;
		}

	}

	private int ListChargeDaysCamparer(DTask left, DTask right) {
		int leftNum = 0; 
				int rightNum = 0;
		int leftState = left.State;
		int rightState = right.State;
		if(leftState == 4){
			leftState = -1;
		}
		if(rightState == 4){
			rightState = -1;
		}

		if(FennoDexApplication.getSpecItem<ITask> (left.RefId).ConditionParam[4].Equals("continue")){
			leftNum = int.Parse (FennoDexApplication.getSpecItem<ITask> (left.RefId).ConditionParam [3]);
			rightNum = int.Parse (FennoDexApplication.getSpecItem<ITask> (right.RefId).ConditionParam [3]);
		}else{
			leftNum = int.Parse (FennoDexApplication.getSpecItem<ITask> (left.RefId).ConditionParam [4]);
			rightNum = int.Parse (FennoDexApplication.getSpecItem<ITask> (right.RefId).ConditionParam [4]);
		}
		if (leftState != rightState) {
			return -leftState.CompareTo (rightState);
		} else if (leftNum != rightNum) {
			if(leftNum < rightNum){
				return -1;
			}else{
				return 1;
			}
		} else {
			return 0;
		}
	}

	//指定活动的list排序
	private int ListConsumerFeedBacK(DTask left, DTask right) {
		
		// Uses the same state order as ListCamparer; ties compare the second dash-separated part
		// of RefId as an integer, so "…-2" sorts before "…-10". A RefId without a dash, or with a
		// non-number in that part, throws.
		int leftState = left.State;
		int rightState = right.State;
		
		
		if(leftState == 4){
			leftState = -1;
		}
		if(rightState == 4){
			rightState = -1;
		}
	
		var leftTask = FennoDexApplication.getSpecItem<ITask> (left.RefId);
		var rightTask = FennoDexApplication.getSpecItem<ITask> (right.RefId);
		
		string[] leftRefId = left.RefId.Split(new char[1]{'-'});
		string[] rightRefId = right.RefId.Split(new char[1]{'-'});
		
		
		if (leftState != rightState) {
			return -leftState.CompareTo (rightState);
		} else {
			int leftNum = int.Parse (leftRefId [1]);
			int rightNum = int.Parse (rightRefId [1]);
			if(leftNum != rightNum){
				return leftNum.CompareTo (rightNum);
			}else{
				return 0;
			}
		}

	}

	//指定活动的list排序
	private int ListCamparerTypeSeven(DTask left, DTask right) {
		// Works like ListCamparer, but ties compare ConditionParam[3] instead.
		int leftState = left.State;
		int rightState = right.State;
		if(leftState == 4){
			leftState = -1;
		}
		if(rightState == 4){
			rightState = -1;
		}
		
		int leftNum = int.Parse (FennoDexApplication.getSpecItem<ITask> (left.RefId).ConditionParam [3]);
		int rightNum = int.Parse (FennoDexApplication.getSpecItem<ITask> (right.RefId).ConditionParam [3]);
		if (leftState != rightState) {
			return -leftState.CompareTo (rightState);
		} else if (leftNum != rightNum) {
			return leftNum.CompareTo (rightNum);
		} else {
			return 0;
		}
		
	}

	//移民活动和假日活动 taskList 排序
	private int ListTaskEmigratedActivity(DTask left, DTask right){
		// For ties, ConditionParam[1] is split on dashes and parts 1, 2 and 3 are joined and
		// parsed, so parts "05", "01" and "12" give 50112. The order stays consistent only while
		// those parts keep fixed widths, and the string needs at least four parts.
		string leftTime = FennoDexApplication.getSpecItem<ITask> (left.RefId).ConditionParam [1];
		string rightTime = FennoDexApplication.getSpecItem<ITask> (right.RefId).ConditionParam [1];
		string[] leftArraySplit = leftTime.Split (new char[1]{'-'});
		string[] rightArraySplit = rightTime.Split (new char[1]{'-'});
		int leftTimeInt = int.Parse (leftArraySplit [1] + leftArraySplit [2] + leftArraySplit [3]);
		int rightTimeInt = int.Parse (rightArraySplit [1] + rightArraySplit [2] + rightArraySplit [3]);
		
		int leftState = left.State;
		int rightState = right.State;
		if(leftState == 4){
			leftState = -1;
		}
		if(rightState == 4){
			rightState = -1;
		}

		// States are ordered descending as in ListCamparer, with state 4 last.
		if (leftState != rightState) {
			return -leftState.CompareTo (rightState);
		} else if (leftTimeInt != rightTimeInt) {
			return leftTimeInt.CompareTo (rightTimeInt);
		} else {
			return 0;
		}
	}

	/**
	 *奢礼活动 排序
	 */
	private int ListCamparerRank(DTask left, DTask right){
		// Sorts opposite to the other comparators: state ascending, so state 4 (mapped to -1)
		// comes first, and ties go by the spec's Ranking ascending.
		int leftRankgInt = FennoDexApplication.getSpecItem<ITask>(left.RefId).Ranking;
		int rightRankInt = FennoDexApplication.getSpecItem<ITask>(right.RefId).Ranking;
		
		int leftState = left.State;
		int rightState = right.State;
		if(leftState == 4){
			leftState = -1;
		}
		if(rightState == 4){
			rightState = -1;
		}
		
		if (leftState != rightState) {
			return leftState.CompareTo (rightState);
		} else if (leftRankgInt != rightRankInt) {
			return leftRankgInt.CompareTo (rightRankInt);
		} else {
			return 0;
		}

	}

	/**
	 * 切换底板后重置滚动视图的位置
	 */
	private void girdTranRepostion(Transform girdTrans){
		// The grid's parent must carry a UIScrollView; ResetPosition returns it to its start after
		// a panel switch.
		UIScrollView objScrollView = girdTrans.parent.GetComponent<UIScrollView> ();
		
		objScrollView.ResetPosition ();
	}

	//判断活动类型（给不同的spec 赋值不同的数据）
	private string[] judgeType(ITask spec, DTask task){
		// Returns start and end as yyyyMMddHHmmss strings for getActivityTime. Type 4 takes both
		// from the spec; Type 7 takes them from the player's task and moves the end back one
		// second, so an end at midnight shows as 23:59 of the day before. Any other Type leaves
		// both entries null.
		string[] startOrClos = new string[2];

		if(spec.Type == 4){
			startOrClos[0] = spec.StartTime;
			startOrClos[1] = spec.CloseTime;
		}else if(spec.Type == 7){
			// ToString of the task times must yield exactly 14 digits, or ParseExact throws.
			System.DateTime startTime = System.DateTime.ParseExact(task.StartTime.ToString(), "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
			System.DateTime closeTime = System.DateTime.ParseExact(task.EndTime.ToString(), "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
			closeTime = closeTime.AddSeconds(-1);
			startOrClos[0] = startTime.ToString("yyyyMMddHHmmss");
			startOrClos[1] = closeTime.ToString("yyyyMMddHHmmss");
		}
		return startOrClos;
	}
	
	//判断是否需要隐藏
	public bool judgeHide(ITask spec){
		// ConditionParam[4], when present and not the text "null", names a prerequisite task by
		// RefId. The task is hidden unless that prerequisite is in taskList with a State of 3 or
		// more, so a missing prerequisite hides it too. taskList must already hold the current
		// activity's tasks.
		if(spec.ConditionParam.Length > 4){
			if (spec.ConditionParam [4] != "null") {
				DTask task = LuaUtil.getValueWithIdFromList (taskList, "RefId", spec.ConditionParam [4]) as DTask;
				if (task == null || task.State < 3) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Adds one vertical item for the task named in ConditionParam[5] of d's spec, if that task is
	/// in taskList. The item shows the named task, while the time label uses d's spec and times; a
	/// missing parameter or the text "null" adds nothing.
	/// </summary>
	public void createHideTaskVertival(DTask d){
		ITask spec = FennoDexApplication.getSpecItem<ITask> (d.RefId);

		if(spec.ConditionParam.Length > 5){
			if(spec.ConditionParam[5] != "null"){
				DTask task = LuaUtil.getValueWithIdFromList(taskList,"RefId",spec.ConditionParam[5]) as DTask;
				if(task != null){
					string[] timeArray = judgeType(spec,d);
					activityTime.text = JsonUtil.getString ("ui.activity.time") + getActivityTime (timeArray[0])+ " - " + getActivityTime (timeArray[1]);
					
					GameObject taskItem = Instantiate(activityItem1) as GameObject;
					LuaUtil.initGameObject(taskItem, girdTrans, task.RefId);
					UIActivityVerticaltemControllercs item = taskItem.GetComponent<UIActivityVerticaltemControllercs>();
					item.setData(task,"ui.task.description." + task.RefId);
					// The grid is repositioned at once because this item is added after the panel
					// was built.
					UIGrid grid = girdTrans.gameObject.GetComponent<UIGrid>();
					grid.gameObject.SetActive(true);
					grid.Reposition ();
				}
			}
		}
	}
}
