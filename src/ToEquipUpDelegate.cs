/*
 * Opens the equipment upgrade popup for the equipment shown on the detail screen. onClick uses the
 * current scene name to find that scene's root under the "<scene>Root" variable. It then pushes a
 * Game.PopUI event there naming UIEquipUP in the Global bundle, passing the equip data and the
 * caller type UIEquipDetail.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Resource;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Event;
using com.model.thrift.game;

public class ToEquipUpDelegate : UIDelegate
{
	public GameObject uiRoot;

	public void onClick(GameObject obj)
    {
		UIEquipDetailController ctrl = uiRoot.GetComponent<UIEquipDetailController>();
		string currentScene = FennoDexApplication.Instance.Variables["current_scene"] as string;
		GameObject thisRoot = FennoDexApplication.Instance.Variables[currentScene+"Root"] as GameObject;
		GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
		Dictionary<string,object> arg = new Dictionary<string, object>();
		evt.Param.Add("uiName","UIEquipUP");
		evt.Param.Add("bundleName","Global");
		arg.Add("uiRootType","UIEquipDetail");
		arg.Add("equipData",ctrl.equipData);
		evt.Param.Add("param",arg);
		EventManager.Instance.pushEvent(evt,thisRoot);
    }
}
