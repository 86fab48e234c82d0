/*
 * Builds the task panel from the player's profile tasks. OnEnable destroys the previous rows,
 * rebuilds them with refreshTask and updates the red badges; OnDisable destroys the rows again.
 * refreshTask drops tasks that have no spec, orders the rest by state descending and then by spec
 * Ranking ascending, and creates one row per task. Types 1 and 2 go under gridTrans1 with
 * itemPrefab1, and type 3 goes under gridTrans2 with itemPrefab2. Each row receives this
 * controller and its DTask through an init dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Util;
using com.model.thrift.game;
using LitJson;

public class UITaskController : UIController
{
    public GameObject		itemPrefab1;
    public GameObject       itemPrefab2;
    public Transform		gridTrans1;
    public Transform		gridTrans2;
    public GameObject       viewCamera;
    /// <summary>
    /// Holds the tasks in sorted display order, including types that get no row.
    /// </summary>
    public DTask[]          taskData;
    public GameObject       mainTaskRedIcon;
    public GameObject       dailyTaskRedIcon;

    /// <summary>
    /// Rows made by the last refresh; destroyItem destroys them and the next refreshTask replaces
    /// the list.
    /// </summary>
    private List<GameObject>	itemList;

    public void refreshTask()
    {
        List<DTask> dTaskList = null;
        DPlayerProfile dPlayerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        dTaskList = dPlayerProfile.TaskList;
        // inspectTask removes spec-less tasks from the profile's own TaskList, so later readers of
        // that list no longer see them.
        dTaskList = inspectTask(dTaskList);
        int Count = dTaskList.Count;
        taskData = new DTask[Count];
        itemList = new List<GameObject>();
        List<DTask> dTaskList2=new List<DTask>();

        // Two passes put state-3 tasks ahead of the rest before the sort below.
        for (int j = 0; j < 2; j++)
        {
            for (int i = 0; i < Count;i++ )
            {
                if(j==0 && dTaskList[i].State == 3){      
                    dTaskList2.Add(dTaskList[i]);
                }
                else if (j == 1 && dTaskList[i].State!= 3)
                {
                    dTaskList2.Add(dTaskList[i]);
                }
            }
        }
        dTaskList2.Sort(ListCamparer);
             
        // The loop runs 1-based, so every access uses i-1.
        for (int i = 1; i <= Count; i++) {
            taskData[i-1] = dTaskList2[i-1];
            string refId = dTaskList2[i-1].RefId;
            ITask itaskData = FennoDexApplication.getSpecItem<ITask> (refId);
			if (itaskData == null) {
				continue;
			}
            Dictionary<string,object>	param = new Dictionary<string,object>();
            
            // Types 1 and 2 share the first grid and prefab; type 3 uses the second. Type 6 and
            // any other type get no row, though they stay in taskData.
            if(itaskData.Type == 1){
                Debug.Log(taskData[i-1].RefId+"   "+taskData[i-1].State);
                GameObject instance = Instantiate(itemPrefab1) as GameObject;
                
                LuaUtil.initGameObject(instance, gridTrans1, itaskData.Id);
                
                itemList.Add(instance);
                
                UITaskIconController itemCtrl = instance.GetComponent<UITaskIconController>();
                param.Add("taskData", taskData[i - 1]);
                itemCtrl.taskCtrl = this;
                itemCtrl.init(param);
            }
            else if(itaskData.Type == 2){

                GameObject instance = Instantiate(itemPrefab1) as GameObject;

                LuaUtil.initGameObject(instance, gridTrans1, itaskData.Id);
                
                itemList.Add(instance);
                
                UITaskIconController itemCtrl = instance.GetComponent<UITaskIconController>();
                param.Add("taskData", taskData[i - 1]);
                itemCtrl.taskCtrl = this;
                itemCtrl.init(param);
            }
            else if(itaskData.Type == 3){

                GameObject instance = Instantiate(itemPrefab2) as GameObject;
                
                LuaUtil.initGameObject(instance, gridTrans2, itaskData.Id);
                
                itemList.Add(instance);
                
                UITaskIconController itemCtrl = instance.GetComponent<UITaskIconController>();
                param.Add("taskData", taskData[i - 1]);
                itemCtrl.taskCtrl = this;
                itemCtrl.init(param);
            }
            else if(itaskData.Type == 6){

            }
                      
        }

        // Grids are repositioned only after all rows are added so the layout counts every new
        // child.
        UIGrid uIGrid1 = gridTrans1.gameObject.GetComponent<UIGrid>();
        uIGrid1.Reposition ();

        UIGrid uIGrid2 = gridTrans2.gameObject.GetComponent<UIGrid>();
        uIGrid2.Reposition ();
    }
    /// <summary>
    /// DestroyImmediate removes old rows at once, so refreshTask's Reposition in the same frame
    /// does not lay out rows that are about to vanish.
    /// </summary>
    public void destroyItem() {
        if (itemList != null && itemList.Count != 0)
        {
            for (int i = 0; i < itemList.Count; i++) {
                DestroyImmediate(itemList[i]);
            }
        }
    }
    void Start()
    {
        initBackground();
       
    }
    /// <summary>
    /// The order matters: old rows are cleared before new ones are built, and badges are computed
    /// from the profile afterward.
    /// </summary>
    void OnEnable() {
        destroyItem();
        refreshTask();

        updateRedIcon();
    }

    /// <summary>
    /// Tasks are collected first and removed after the enumeration ends, because removing during a
    /// List enumeration throws InvalidOperationException.
    /// </summary>
    private List<DTask> inspectTask(List<DTask> taskList) {
        List<DTask>.Enumerator i = taskList.GetEnumerator();
        List<DTask> cacheList = new List<DTask>();

        while (i.MoveNext()) {
            DTask cache = i.Current;
            ITask itaskData = FennoDexApplication.getSpecItem<ITask> (cache.RefId);

            if (itaskData == null) {
                cacheList.Add(cache);
            }
        }

        foreach (var item in cacheList) {
            taskList.Remove(item);
        }

        return taskList;
    }

    void OnDisable()
    {
        destroyItem();
    }

    /// <summary>
    /// Orders higher State first: State 3 against 2 gives -(3.CompareTo(2)) = -1, so state 3 comes
    /// first. Equal states fall back to ascending Ranking. Both specs must exist, which inspectTask
    /// ensures for the sorted list.
    /// </summary>
    private int ListCamparer(DTask left,DTask right)
    {
        ITask itaskData1 = FennoDexApplication.getSpecItem<ITask> (left.RefId);
        ITask itaskData2 = FennoDexApplication.getSpecItem<ITask> (right.RefId);
        if (left.State != right.State){
            return -left.State.CompareTo(right.State);
        }
        else{
            if (itaskData1.Ranking != itaskData2.Ranking){
                return itaskData1.Ranking.CompareTo(itaskData2.Ranking);
            } else{
                return 0;
            }
        }
    }

    /// <summary>
    /// Re-lays out both grids without rebuilding rows.
    /// </summary>
    public void onRefreshTask(){
        UIGrid uIGrid1 = gridTrans1.gameObject.GetComponent<UIGrid>();
        uIGrid1.Reposition ();
        
        UIGrid uIGrid2 = gridTrans2.gameObject.GetComponent<UIGrid>();
        uIGrid2.Reposition ();
    }

    /// <summary>
    /// The main badge lights when any type-1 task is at state 3, and the daily badge for type 3;
    /// the loop stops once both are found. Tasks without a spec are skipped.
    /// </summary>
    private void updateRedIcon(){
        DPlayerProfile dPlayerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        List<DTask> dTaskList = dPlayerProfile.TaskList;
        bool mainFlag = false,dailyFlag = false;
        foreach (var task in dTaskList){
            ITask itaskData = FennoDexApplication.getSpecItem<ITask> (task.RefId);
			if (itaskData == null) {
				continue;
			}
            if (!mainFlag && task.State == 3 && itaskData.Type == 1){
                mainFlag = true;
            }
            if (!dailyFlag && task.State == 3 && itaskData.Type == 3){
                dailyFlag = true;
            }
            if (mainFlag && dailyFlag)
                break;
        }


        if (mainFlag){
            mainTaskRedIcon.SetActive(true);
        }
        else{
            mainTaskRedIcon.SetActive(false);
        }
        
        if (dailyFlag){
            dailyTaskRedIcon.SetActive(true);
        }
        else{
            dailyTaskRedIcon.SetActive(false);
        }
    }
}
