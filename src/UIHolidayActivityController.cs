/*
 * Shows the holiday activity panel. init asks the server for global activity tasks, and
 * handleMessage turns each one into an ITask spec stored in the shared spec table, recording
 * activity names and task texts. continueInit then collects the activity types of the profile's
 * Type 6 tasks, builds one type icon each and opens the first type. Each init method for a type
 * clears and refills the grid of baseboard 1 with one item per matching task. curType, set inside
 * getTaskList, stops a type from being rebuilt while shown and picks the icon that updateMarkIcon
 * refreshes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex.Network;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;


using com.model.thrift.game;
using com.model.bean.game.spec;

using com.message.thrift.@global;

using bean=com.model.thrift.game;
using com.model.thrift.@global;


public class UIHolidayActivityController : UIController
{
	public UnityEngine.Object activityIconObj;
	public UnityEngine.Object activityItem1;
	public UnityEngine.Object activityItem2;
	public GameObject[] baseboard;
	public Transform[] baseGridTran;
	
    public UILabel activityName_1, activityTime,content_1;
    public Transform typeGridTrans;

    private Transform girdTrans;
    /// <summary>
    /// Values start at 1 so they match the type numbers held in a spec's ConditionParam[0], which
    /// sortActivity and initBeginDetail compare against: 1 to 5 in the order listed.
    /// </summary>
    public enum activityType { ACTIVITY_CHARGEFEEDBACK = 1, ACTIVITY_DAILYCHARGE, ACTIVITY_CONSUMERFEEDBACK,
		    ACTIVITY_CHARGE_SINGLE,ACTIVITY_EXCHANGE};

    private activityType[] states;
    private List<com.model.thrift.game.DTask> taskList = new List<com.model.thrift.game.DTask>();
    private Dictionary<string, DGlobalActivityTask> glacTaskList = new Dictionary<string, DGlobalActivityTask>();
    /// <summary>
    /// Keyed by activity type; the value is the activity name and content joined by '#', which
    /// getActivityName splits again.
    /// </summary>
    private Dictionary<int, string> activityNameList = new Dictionary<int, string>();
    /// <summary>
    /// Keyed by task id; holds the content text that each grid item shows for that task.
    /// </summary>
    private Dictionary<string, string> taskContentList = new Dictionary<string, string>();
    private activityType curType;
    private LitJson.JsonData str;
    /// <summary>
    /// Distinct activity types found among the profile's Type 6 tasks, in order of first appearance
    /// after the ranking sort; typeList[0] is opened first.
    /// </summary>
    private List<int> typeList = new List<int>();

    /// <summary>
    /// One icon controller per built type, used by updateMarkIcon to refresh the mark of the shown
    /// type.
    /// </summary>
    private Dictionary<int, UIHolidayActivityTypeItemControllercs> iconTable = new Dictionary<int, UIHolidayActivityTypeItemControllercs>();
    // Use this for initialization
    void Start()
    {
        initBackground();
    }

    public override void init(System.Object param)
    {

        states = System.Enum.GetValues(typeof(activityType)) as activityType[];

        str = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;

		// Registers this controller under "activyCtrl" in the shared Variables; OnDestroy removes
		// the same key.
		LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables,"activyCtrl",this);

        // Nothing else is built here; the rest of setup runs in handleMessage once the response
        // arrives.
        getGlacTask();
    }

    private void getGlacTask()
    {
        HttpRequest httpRequest = HttpRequest.createInstance(typeof(com.message.thrift.@global.MTaskOperation));
        httpRequest.HandleMessage = handleMessage;
        MTaskOperation mto = httpRequest.RequestData as MTaskOperation;
        mto.OpType = com.message.thrift.@global.MTaskOperationConstants.GET_GMACTIVITYTASK;

        HttpTransport.Instance.post(httpRequest);
        // The waiting indicator stays up until handleMessage hides it after the panel is built.
        UIManager.waiting.show();
    }

    void handleMessage(IRequest req)
    {
        MTaskOperation mto = MessageUtil.getResponseData(req) as MTaskOperation;
        List<DGlobalActivity> glacList = mto.GlobalActivityList;
        // The spec table key is the short name of ITask: the last dot-separated part of its full
        // type name, so "com.model.bean.game.spec.ITask" gives "ITask".
        string glacName = typeof(com.model.bean.game.spec.ITask).ToString();
        string[] glacArray = glacName.Split('.');
        glacName = glacArray[glacArray.Length - 1];
        Dictionary<string, Dictionary<string, object>> taskTable = FennoDexApplication.Instance.Config["spec"] as Dictionary<string, Dictionary<string, object>>;
        for (int i = 0; i < mto.GlobalActivityTaskList.Count;i++)
        {
            DGlobalActivityTask oneGlac = mto.GlobalActivityTaskList[i];
            // The parent activity is found by matching its Id_I to the task's GlobalActivityId_K.
            // Its times, ranking and world list are copied into the spec.
            DGlobalActivity activity = LuaUtil.getValueWithIdFromList(glacList, "Id_I", oneGlac.GlobalActivityId_K) as DGlobalActivity;
            com.model.bean.game.spec.ITask task = new com.model.bean.game.spec.ITask();
            task.Id=oneGlac.Id_I;
            task.AwardList=oneGlac.AwardList.ToArray();
            task.CloseTime=activity.CloseTime;
            task.Condition=12;
            task.ConditionParam=oneGlac.ConditionParam.ToArray();
            // MaxProgress is ConditionParam[1], the same value ListCamparer later sorts by; the
            // fields after it are fixed values.
            task.MaxProgress=oneGlac.ConditionParam[1];
            task.Next="null";
            task.Prev="null";
            task.Ranking=activity.Ranking;
            task.StartTime=activity.StartTime;
            task.StateName="null";
            task.Trigger=1;
            task.TriggerParam=new string[3]{"1","1","1"};
            task.Type=oneGlac.Type;
            task.VitalityNum=0;
            task.WorldIdList=activity.WorldIdList.ToArray();
            // Overwriting by id means a repeated response replaces earlier specs instead of adding
            // a duplicate key.
            if(taskTable[glacName].ContainsKey(oneGlac.Id_I))
            {
                taskTable[glacName][oneGlac.Id_I] = task;
            }
            else
            {
                taskTable[glacName].Add(oneGlac.Id_I, task);
            }

            // ConditionParam[0] must parse as the activity type. Later tasks of the same type
            // overwrite the stored name and content, so the last one returned is kept.
            if(!activityNameList.ContainsKey(System.Int32.Parse(task.ConditionParam[0])))
            {
                activityNameList.Add(System.Int32.Parse(task.ConditionParam[0]), activity.Name_K+"#"+activity.Content);
            }
            else
            {
                activityNameList[System.Int32.Parse(task.ConditionParam[0])] = activity.Name_K + "#" + activity.Content;
            }

            if(!taskContentList.ContainsKey(oneGlac.Id_I))
            {
                taskContentList.Add(oneGlac.Id_I, oneGlac.Content);
            }
            else
            {
                taskContentList[oneGlac.Id_I] = oneGlac.Content;
            }
        }
        // The table is stored back under "spec", and only then are continueInit run and the
        // waiting indicator hidden.
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Config, "spec", taskTable);
        continueInit();
        UIManager.waiting.hide();
    }

    private void continueInit()
    {
        DPlayerProfile profile = HomeController.getPlayerProfile(false);

        List<DTask> profileTask = profile.TaskList;
        // Sorts profile.TaskList itself in place, higher Ranking first, so the icon order and the
        // first opened type follow ranking.
        profileTask.Sort(ListCamparerWithRanking);
        for (int i = 0;i < profileTask.Count ;i ++ )
        {
            DTask dt = profileTask[i];
            ITask spec = FennoDexApplication.getSpecItem<ITask>(dt.RefId);
            // Profile tasks without a spec are skipped here and in getTaskList, and sort last by
            // ranking.
            if (spec == null) continue;
            int type = System.Int32.Parse(spec.ConditionParam[0]);
            // Only Type 6 tasks count as holiday activities, and each type is added once.
            if (spec.Type == 6 && !typeList.Contains(type))
            {
                typeList.Add(type);

            }
        }
        sortActivity();
        initBeginDetail();
    }

    void adJustActivity()
    {
    }

    /// <summary>
    /// Builds one icon under typeGridTrans per entry of typeList, choosing its object name and
    /// string key by type 1 to 5. Any other type has its instance destroyed and gets no icon.
    /// Because typeList holds no duplicates, iconTable.Add never meets the same key twice.
    /// </summary>
    void sortActivity()
    {
        string name=string.Empty;
        for (int j = 0; j < typeList.Count; j++)
        {
            GameObject obj = Instantiate(activityIconObj) as GameObject;
           
            if (typeList[j] == 1)
            {
                obj.initGameObject(typeGridTrans, "ChargeFeedBack");
                name = "ui.gm.name.ChargeFeedBack";
            }
            else if (typeList[j] == 2)
            {
                obj.initGameObject(typeGridTrans, "DailyCharge");
                name = "ui.gm.name.ChargeXTime";
            }
            else if (typeList[j] == 3)
            {
                obj.initGameObject(typeGridTrans, "ConsumerFeedBack");
                name = "ui.gm.name.ConsumerFeedBack";
  
            }
            else if (typeList[j] == 4)
            {
                obj.initGameObject(typeGridTrans, "ChargeSingle");
                name = "ui.gm.name.ChargeOne";
            }
            else if (typeList[j] == 5)
            {
                obj.initGameObject(typeGridTrans, "Exchange");
                name = "ui.gm.name.Exchange";
            }
            else
            { 
                GameObject.Destroy(obj);
                continue;
            }
            typeGridTrans.GetComponent<UIGrid>().enabled = true;
            UIHolidayActivityTypeItemControllercs ctrl = obj.GetComponent<UIHolidayActivityTypeItemControllercs>();
            iconTable.Add(typeList[j],ctrl);
            ctrl.setData(typeList[j], name,this);
        }  
    }

    public void updateMarkIcon()
    {
        // getTaskList sets curType to the same value again, so this recomputes the shown type's
        // tasks and hands them to that type's icon.
        iconTable[(int)curType].updateMarkIcon(getTaskList((int)curType));
    }

    public void initChargeFeedBackActivity(int acType)
    {
        // Each of the five init methods returns at once if acType is already shown. On the first
        // open curType is still its default 0, which matches no type, so the first call always
        // builds.
        if ((int)curType == acType) return;
        // changeBaseboard(1) shows the first baseboard and points girdTrans at its grid, which
        // must happen before destroyGridItem clears that grid.
        changeBaseboard(1); 
        destroyGridItem(girdTrans);

        List<com.model.thrift.game.DTask> taskList = getTaskList(acType);
        string[] str = getActivityName(acType);
        activityName_1.text =str[0];
        content_1.text = str[1];
        foreach (com.model.thrift.game.DTask dt in taskList)
        {
            ITask spec = FennoDexApplication.getSpecItem<ITask>(dt.RefId);
            string[] strArr = judgeType(spec, dt);
            // The time label is rewritten for each task, so it ends with the last task's start and
            // close times.
            activityTime.text = JsonUtil.getString("ui.activity.time") + getActivityTime(strArr[0])+" - "+getActivityTime(strArr[1]);
            GameObject obj = Instantiate(activityItem1) as GameObject;
            obj.initGameObject(girdTrans, dt.RefId);
            UIActivityVerticaltemControllercs ctrl = obj.GetComponent<UIActivityVerticaltemControllercs>();
            // Every listed task id must be present in taskContentList, which holds only tasks from
            // the server response.
            ctrl.setData(dt,taskContentList[dt.RefId]);
        }

        UIGrid grid = girdTrans.gameObject.GetComponent<UIGrid>();
        grid.gameObject.SetActive(true);
        grid.Reposition();
    }

    public void initDailyChargeActivity(int acType)
    {
        if ((int)curType == acType) return; 
        changeBaseboard(1); 
        destroyGridItem(girdTrans);
        List<com.model.thrift.game.DTask> diff = new List<com.model.thrift.game.DTask>();
        List<com.model.thrift.game.DTask> taskList = getTaskList(acType);
        // Daily charge tasks are ordered here by ConditionParam[2], since getTaskList leaves this
        // type unsorted.
        taskList.Sort(ListCamparerDaily);
        string[] str = getActivityName(acType);
        activityName_1.text = str[0];
        content_1.text = str[1];



        foreach (com.model.thrift.game.DTask dt in taskList)
        {

            ITask spec = FennoDexApplication.getSpecItem<ITask>(dt.RefId);
            string[] strArr = judgeType(spec, dt);
            activityTime.text = JsonUtil.getString("ui.activity.time") + getActivityTime(strArr[0]) + " - " + getActivityTime(strArr[1]);
            GameObject obj = Instantiate(activityItem1) as GameObject;
            obj.initGameObject(girdTrans, dt.RefId);
            UIActivityVerticaltemControllercs ctrl = obj.GetComponent<UIActivityVerticaltemControllercs>();
            ctrl.setData(dt,taskContentList[dt.RefId]);
        }

        foreach (com.model.thrift.game.DTask diffDt in diff)
        {
          
            ITask spec1 = FennoDexApplication.getSpecItem<ITask>(diffDt.RefId);
            string[] strArr1 = judgeType(spec1, diffDt);
            activityTime.text = JsonUtil.getString("ui.activity.time") + getActivityTime(strArr1[0]) + " - " + getActivityTime(strArr1[1]);
            GameObject obj1 = Instantiate(activityItem1) as GameObject;
            obj1.initGameObject(girdTrans, diffDt.RefId);
            UIActivityVerticaltemControllercs ctrl1 = obj1.GetComponent<UIActivityVerticaltemControllercs>();
            ctrl1.setData(diffDt,taskContentList[diffDt.RefId]);
        }
        UIGrid grid = girdTrans.gameObject.GetComponent<UIGrid>();
        grid.gameObject.SetActive(true);
        grid.Reposition();
    }

    public void initConsumerFeedBackActivity(int acType)
    {
        if ((int)curType == acType) return;
        changeBaseboard(1); 
        destroyGridItem(girdTrans);

        List<com.model.thrift.game.DTask> taskList = getTaskList(acType);
        string[] str = getActivityName(acType);
        activityName_1.text = str[0];
        content_1.text = str[1];
        foreach (com.model.thrift.game.DTask dt in taskList)
        {
            ITask spec = FennoDexApplication.getSpecItem<ITask>(dt.RefId);
            string[] strArr = judgeType(spec, dt);
            activityTime.text = JsonUtil.getString("ui.activity.time") + getActivityTime(strArr[0]) + " - " + getActivityTime(strArr[1]);
            GameObject obj = Instantiate(activityItem1) as GameObject;
            obj.initGameObject(girdTrans, dt.RefId);
            UIActivityVerticaltemControllercs ctrl = obj.GetComponent<UIActivityVerticaltemControllercs>();
            ctrl.setData(dt,taskContentList[dt.RefId]);
        }

        UIGrid grid = girdTrans.gameObject.GetComponent<UIGrid>();
        grid.gameObject.SetActive(true);
        grid.Reposition();
    }

    public void initChargeSingle(int acType)
    {
        if ((int)curType == acType) return;
        changeBaseboard(1); 
        destroyGridItem(girdTrans);
        List<com.model.thrift.game.DTask> taskList = getTaskList(acType);
        string[] str = getActivityName(acType);
        activityName_1.text = str[0];
        content_1.text = str[1];
        foreach (com.model.thrift.game.DTask dt in taskList)
        {
            ITask spec = FennoDexApplication.getSpecItem<ITask>(dt.RefId);
            string[] strArr = judgeType(spec, dt);

            activityTime.text = JsonUtil.getString("ui.activity.time") + getActivityTime(strArr[0]) + " - " + getActivityTime(strArr[1]);
            GameObject obj = Instantiate(activityItem1) as GameObject;
            obj.initGameObject(girdTrans, dt.RefId);
            UIActivityVerticaltemControllercs ctrl = obj.GetComponent<UIActivityVerticaltemControllercs>();
            ctrl.setData(dt, taskContentList[dt.RefId]);
        }

        UIGrid grid = girdTrans.gameObject.GetComponent<UIGrid>();
        grid.gameObject.SetActive(true);
        grid.Reposition();
    }

	/// <summary>
	/// Like the other init methods, but each row uses activityItem2 and is given the needed items,
	/// the award and the spec, for an exchange entry.
	/// </summary>
	public void initExchange(int acType)
	{
		if ((int)curType == acType) return;
		changeBaseboard (1);
		destroyGridItem (girdTrans);
        List<com.model.thrift.game.DTask> taskList = getTaskList(acType);
		string[] str = getActivityName (acType);
		activityName_1.text = str [0];
		content_1.text = str [1];
		foreach (com.model.thrift.game.DTask dt in taskList) {
            ITask spec = FennoDexApplication.getSpecItem<ITask>(dt.RefId);
			string[] strArr = judgeType(spec,dt);
			
			activityTime.text=JsonUtil.getString("ui.activity.time") +getActivityTime(strArr[0])+" - "+getActivityTime(strArr[1]);
			GameObject obj=Instantiate(activityItem2) as GameObject;
			obj.initGameObject(girdTrans,dt.RefId);
			UIHolidayActivityItemController ctrl=obj.GetComponent<UIHolidayActivityItemController>();
			List<string> needAward=new List<string>();
			// Needed items are the ConditionParam entries from index 3 on, skipping empty and
			// "null" ones. Index 0 is the type, and indices 1 and 2 hold other task values.
			for(int i=3;i<spec.ConditionParam.Length;i++){
				if(spec.ConditionParam[i].Equals(string.Empty)||spec.ConditionParam[i].Equals("null"))continue;
				needAward.Add(spec.ConditionParam[i]);
			}
			string willAward=string.Empty;
			// Each non-empty, non-"null" award assigns itself plus a comma to willAward, so
			// willAward ends as the last such entry, with the comma trimmed below.
			for(int i=0;i<spec.AwardList.Length;i++){
				if(spec.AwardList[i]==string.Empty||spec.AwardList[i]=="null")continue;
				willAward=spec.AwardList[i]+",";
			}
			if(willAward.EndsWith(",")){
				willAward=willAward.Substring(0,willAward.Length-1);

            }
		ctrl.setData(this,needAward.ToArray(),willAward,taskContentList[dt.RefId],dt,spec);
			
		}
		
		UIGrid grid=girdTrans.gameObject.GetComponent<UIGrid>();
		grid.gameObject.SetActive(true);
		grid.Reposition();
	}


    /// <summary>
    /// type is 1-based: baseboard[type-1] is shown, and its grid becomes girdTrans with the scroll
    /// view reset, while every other baseboard is hidden. baseGridTran needs at least as many
    /// entries as baseboard.
    /// </summary>
    public void changeBaseboard(int type)
    {
        for (int i = 0; i < baseboard.Length; i++)
        {
            if (i + 1 == type)
            {
                baseboard[i].SetActive(true);
                girdTrans = baseGridTran[i];
                girdTranRepostion(girdTrans);
            }
            else
            {
                baseboard[i].SetActive(false);
            }



        }


    }

	/// <summary>
	/// As a side effect, sets curType to a. Collects the profile's Type 6 tasks whose
	/// ConditionParam[0] parses to a, skipping tasks without a spec. Every type except daily charge
	/// is sorted by ListCamparer.
	/// </summary>
	public  List<com.model.thrift.game.DTask> getTaskList(int a)
	{
		curType=(activityType)a;
		DPlayerProfile profile = HomeController.getPlayerProfile (false);
        taskList = new List<com.model.thrift.game.DTask>();
		int b=0;
		
		foreach (DTask dt in profile.TaskList)
		{
            ITask spec = FennoDexApplication.getSpecItem<ITask>(dt.RefId);
			if (spec == null) continue;
			int type=System.Int32.Parse(spec.ConditionParam[0]);
			if (type==a&&spec.Type==6)
			{	
				b=spec.Type;
				taskList.Add(dt);

			}
		}

        if (curType != activityType.ACTIVITY_DAILYCHARGE)
        {
            taskList.Sort(ListCamparer);
        }
        return taskList;
	}

    /// <summary>
    /// Opens the type in typeList[0]; with an empty list nothing is shown.
    /// </summary>
    public void initBeginDetail()
    {
        if (typeList.Count != 0)
        {
            int value = typeList[0];
            if (value == (int)activityType.ACTIVITY_DAILYCHARGE)
            {
                initDailyChargeActivity((int)activityType.ACTIVITY_DAILYCHARGE);
            }
            else if (value == (int)activityType.ACTIVITY_CONSUMERFEEDBACK)
            {
                initConsumerFeedBackActivity((int)activityType.ACTIVITY_CONSUMERFEEDBACK);

            }
            else if (value == (int)activityType.ACTIVITY_CHARGEFEEDBACK)
            {
                initChargeFeedBackActivity((int)activityType.ACTIVITY_CHARGEFEEDBACK);

            }
            else if (value == (int)activityType.ACTIVITY_CHARGE_SINGLE)
            {
                initChargeSingle((int)activityType.ACTIVITY_CHARGE_SINGLE);

            }
            else if (value == (int)activityType.ACTIVITY_EXCHANGE)
            {
                initExchange((int)activityType.ACTIVITY_EXCHANGE);

            }

        }
    }



    public void destroyGridItem(Transform grid)
    {
        // Children are collected first and destroyed afterwards, since DestroyImmediate removes
        // each child from grid at once and would shift the indices of a single loop.
        if (grid.childCount != 0)
        {
            List<GameObject> objs = new List<GameObject>();
            for (int i = 0; i < grid.childCount; i++)
            {
                GameObject obj = grid.GetChild(i).gameObject;
                objs.Add(obj);

            }
            if (objs.Count != 0)
            {
                for (int j = 0; j < objs.Count; j++)
                {
                    GameObject.DestroyImmediate(objs[j]);
                }
            }
        }
    }

    /// <summary>
    /// Expects at least 12 digits in year, month, day, hour, minute order. For example,
    /// "123456789012" becomes "1234/56/78 90:12"; shorter input makes Substring throw.
    /// </summary>
    public string getActivityTime(string time)
    {
        string str = null;
        str = time.Substring(0, 4) + "/" + time.Substring(4, 2) + "/" + time.Substring(6, 2) + " " + time.Substring(8, 2) + ":" + time.Substring(10, 2);
        return str;
    }

    

    /// <summary>
    /// Removes the key that init registered.
    /// </summary>
    void OnDestroy()
    {
        FennoDexApplication.Instance.Variables.Remove("activyCtrl");
    }

    /// <summary>
    /// Ascending by integer ConditionParam[1]; for example, a task with 100 comes before one with
    /// 500.
    /// </summary>
    private int ListCamparer(DTask left, DTask right)
    {
        int l = System.Int32.Parse(FennoDexApplication.getSpecItem<ITask>(left.RefId).ConditionParam[1]);
        int r = System.Int32.Parse(FennoDexApplication.getSpecItem<ITask>(right.RefId).ConditionParam[1]);
        if (l == r) return 0;
        else if (l < r) return -1;
        return 1;
    }

    /// <summary>
    /// Ascending by integer ConditionParam[2]. Any value starting with "con" counts as 0, so those
    /// tasks come first.
    /// </summary>
    private int ListCamparerDaily(DTask left, DTask right)
    {
        string l = FennoDexApplication.getSpecItem<ITask>(left.RefId).ConditionParam[2];
        string r = FennoDexApplication.getSpecItem<ITask>(right.RefId).ConditionParam[2];
        if (l.StartsWith("con")) l = "0";
        if (r.StartsWith("con")) r = "0";
        int leftNum = System.Int32.Parse(l); 
        int rightNum = System.Int32.Parse(r); 
        if (leftNum== rightNum) return 0;
        else if (leftNum < rightNum) return -1;
        return 1;
    }

    private int ListCamparerWithRanking(DTask left, DTask right)
    { 
        ITask lfirst = FennoDexApplication.getSpecItem<ITask>(left.RefId);
        ITask Rsecond = FennoDexApplication.getSpecItem<ITask>(right.RefId);
        // With left missing a spec and right present, the result is 1 - 0 = 1, so left goes after.
        // When both are missing the result is 0.
        if (lfirst == null || Rsecond == null) return (lfirst == null ? 1 : 0) - (Rsecond == null ? 1 : 0);
        // Higher Ranking first; for example, Ranking 5 sorts before Ranking 2.
        if (lfirst.Ranking > Rsecond.Ranking) return -1;
        if (lfirst.Ranking < Rsecond.Ranking) return 1;
        return 0;
    }

	private void girdTranRepostion(Transform girdTrans){
		// The grid's parent must carry a UIScrollView, which is scrolled back to its start.
		UIScrollView scrollView=girdTrans.parent.GetComponent<UIScrollView>();
		scrollView.ResetPosition();

	}

    /// <summary>
    /// Returns the name and content of the type. An unknown type gives two single spaces, so
    /// callers can always read [0] and [1].
    /// </summary>
    private string[] getActivityName(int type)
    {
        if (activityNameList.ContainsKey(type))
        {
            return activityNameList[type].Split('#');
        }
        else
        {
            return new string[] { " ", " " };
        }
    }


    /// <summary>
    /// Returns the spec's start time at [0] and close time at [1], as getActivityTime expects.
    /// </summary>
    private string[] judgeType(ITask spec,DTask task){
		string[] time=new string[2];
		time [0] = spec.StartTime;
		time[1]=spec.CloseTime;
	
		
		return time;
	}
}
