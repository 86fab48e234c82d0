/*
 * On a task icon click, it reads the task from the icon controller on uiRoot. It either signals
 * that the task's conditions are not met, or starts the task's guide and closes all UI.
 */
using FennoDex.Application;
using System;
using UnityEngine;
using FennoDex.Event;
using FennoDex.Delegate;
using FennoDex.Util;
using com.model.bean.game.spec;
using FennoDex.UI;

public class TaskGuideDelegate : UIDelegate {
	public GameObject uiRoot;
	private ITask taskInfo;

	public void onClick(GameObject obj){

		UITaskIconController ctrl = uiRoot.GetComponent<UITaskIconController>();

		taskInfo = ctrl.taskInfo;

		// The literal text "null" in StateName, not a null reference, marks a task without a
		// guide; in that case "Game.NotSatisfied" is fired at uiRoot.
		if(taskInfo.StateName.Equals("null")){
			GameEvent evt = LuaUtil.createGameEvent ("Game.NotSatisfied");
			EventManager.Instance.pushEventAndExcute(evt , uiRoot);
		}else{
			GameEvent evt = LuaUtil.createGameEvent("Game.TaskGuide");
			// The state name is passed as the function name of the guide event.
			evt.Param.Add("functionName",taskInfo.StateName);
			EventManager.Instance.pushEvent (evt, FennoDexApplication.Instance.gameObject);
			
			UIManager.Instance.popAllUI();
		}
	}
}
