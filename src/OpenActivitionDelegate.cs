/*
 * Opens the backpack detail popup for the star-up view, passing the clicked item's grandparent
 * object and the star-up controller. Before the event is pushed, ctrl.isChip is set to false when
 * that grandparent is named "5di" and to true for any other name.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Application;
using com.model.thrift.game;
using System.Collections.Generic;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.UI;
using com.model.bean.game.spec;
using FennoDex.Util;
using FennoDex.Event;

public class OpenActivitionDelegate: UIDelegate{
	public GameObject uiRoot;

	public void onClick(GameObject obj){
		UIHeroStarUpController ctrl = uiRoot.GetComponent<UIHeroStarUpController>();
		string sceneName = FennoDexApplication.Instance.Variables["current_scene"] as string;
		Dictionary<string,object> param = new Dictionary<string,object>();
		GameEvent gameEvent = FennoDex.Util.LuaUtil.createGameEvent("Game.PopUI");
		gameEvent.Param.Add("uiName",  "UIBackpackDetail-5");
		gameEvent.Param.Add("bundleName",  "Global");
		param.Add ("clickObjectParent", obj.transform.parent.parent.gameObject);
		param.Add ("uiCtrl", ctrl);
		gameEvent.Param.Add("param", param);
		if (obj.transform.parent.parent.gameObject.name.Equals("5di")) {
			ctrl.isChip = false;
		} else {
			ctrl.isChip = true;
		}
		EventManager.Instance.pushEvent(gameEvent, FennoDexApplication.Instance.gameObject);
	}
}
