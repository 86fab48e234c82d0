/*
 * Opens the task detail popup for a clicked task. It finds the DTask in the UITask controller
 * whose RefId equals the clicked object's name and pushes UITaskDetail with it onto the current
 * scene's root.
 */
using UnityEngine;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Util;
using com.model.thrift.game;

public class OpenTaskDetailDelegate : FennoDex.Delegate.UIDelegate {
	
	public void onClick (GameObject obj)
	{
		UITaskController uiTaskController = GameObject.Find("UITask").GetComponent<UITaskController>();
		string refId = obj.transform.gameObject.name;
		// If no task matches, taskData keeps the value from the previous click, or null on the
		// first one.
		foreach(DTask taskData in uiTaskController.taskData){
			if(taskData.RefId.Equals(refId)){
				this.taskData = taskData;
				break;
			}
		}

		string zhendui = FennoDexApplication.Instance.Variables ["current_scene"] as string;
		GameObject parent = FennoDexApplication.Instance.Variables [zhendui + "Root"] as GameObject;
		GameEvent evt = LuaUtil.createGameEvent ("Game.PopUI");
		evt.Param.Add ("uiName", "UITaskDetail");
		evt.Param.Add ("bundleName", "Global");
		evt.Param.Add("param",this.taskData);
		EventManager.Instance.pushEvent (evt, parent);
	}
	
	private DTask taskData;
}
