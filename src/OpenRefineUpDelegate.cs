/*
 * Opens the UIEquipUPUP refine panel from either the equipment detail screen or the equipment
 * upgrade screen, depending on which controller uiRoot carries. The parameter dictionary records
 * the source under "uiRootType" together with that controller's equipData. The event goes to the
 * current scene's root object.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;
using com.model.bean.game.spec;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;

public class OpenRefineUpDelegate : UIDelegate
{
	public GameObject uiRoot;
	
	
	public void onClick(GameObject obj)
	{
		UIEquipDetailController logic = uiRoot.GetComponent<UIEquipDetailController>();
		UIEquipUpController logic1=uiRoot.GetComponent<UIEquipUpController>();
				
		string current = FennoDexApplication.Instance.Variables["current_scene"] as string;
		GameObject currentRoot = FennoDexApplication.Instance.Variables[current + "Root"] as GameObject;
		GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");	
			
		evt.Param.Add("uiName", "UIEquipUPUP");
		evt.Param.Add("bundleName", "Global");
		
		Dictionary<string,object> param = new Dictionary<string,object>();
		// If uiRoot carries both controllers, UIEquipDetailController takes precedence. If it
		// carries neither, the event is pushed without a "param" entry.
		if (logic != null) {
			param.Add ("uiRootType", "UIEquipDetail");
			param.Add ("equipData", logic.equipData);
			evt.Param.Add ("param", param);
		} else if (logic1 != null) {

			param.Add("uiRootType","UIEquipUp");
			param.Add("equipData" ,logic1.equipData);
				evt.Param.Add("param", param);
			}
		 EventManager.Instance.pushEvent(evt, currentRoot);
	}
}
