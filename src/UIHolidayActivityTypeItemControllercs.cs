/*
 * One type icon in the holiday panel. setData sets both labels from a string key, collects the
 * profile's Type 6 tasks of its type and sets iconMark through updateMarkIcon. The root controller
 * later calls updateMarkIcon again with a fresh list.
 */
using UnityEngine;
using System.Collections.Generic;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Util;

public class UIHolidayActivityTypeItemControllercs:UIController {


    public UILabel  activityL,activity2L;
    public GameObject iconMark;
	private List<DTask> taskList;
	public UIHolidayActivityController ctrl{get;set;}

	void Start () {
	}


    void OnDestroy()
    {

    }

    public void chose()
    {
       
    }

	public void setData(int type,string name,UIHolidayActivityController rootCtrl){

		taskList = getTaskList (type);
		ctrl = rootCtrl;
        LitJson.JsonData infoJson = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData; 
		activityL.text=JsonUtil.getString(name);
		activity2L.text=JsonUtil.getString(name);
		updateMarkIcon (taskList);
	
	
	}
	public List<DTask> getTaskList(int a)
	{
		
		DPlayerProfile profile = HomeController.getPlayerProfile (false);
		taskList = new List<DTask>();
		int b=0;
		
		foreach (DTask dt in profile.TaskList)
		{
            ITask spec = FennoDexApplication.getSpecItem<ITask>(dt.RefId);
            if (spec == null) continue;
            int type = System.Int32.Parse(spec.ConditionParam[0]);
			if (type==a&&spec.Type==6)
			{	
				b=spec.Type;
				taskList.Add(dt);
				
			}
		}
		return taskList;
	}	
	/// <summary>
	/// The mark shows if any task has State 3. Otherwise, for a Type 6 task with ConditionParam[0]
	/// "5" whose id doesn't start with "task", every comma-holding ConditionParam entry from index
	/// 1 on must pass UIItemController.judgmentNum. For example, ["5","a,2","b,1"] needs both
	/// entries to pass, and the first failure stops the check. A task with no such entries never
	/// sets the mark.
	/// </summary>
	public void updateMarkIcon(List<DTask> taskList){

		bool isShow = false;
		foreach (DTask dt in taskList) {
			if (dt.State == 3) {
				isShow = true;
				break;
			} else{
                if (dt.RefId.StartsWith("task"))
                    continue;
                ITask task = FennoDexApplication.getSpecItem<ITask>(dt.RefId);
				if (task ==null)
				{		
						continue;
				}
				if( task.Type==6 && task.ConditionParam[0]=="5")
				{
					bool isEnough = false;
					for(int i=1;i<task.ConditionParam.Length;i++)
					{
						if(task.ConditionParam[i].Contains(","))
						{
							string[] propsInfo = task.ConditionParam[i].Split(',');
							if(UIItemController.judgmentNum(propsInfo))
							{
								isEnough = true;
							}
							else
							{
								isEnough = false;
								break;
							}
						}
					}
					if(isEnough)
					{
						isShow = true;
					}
				}
			}
		}
		iconMark.SetActive(isShow);
	}

}
