/*
 * Opens the bag hero list so a hero can be chosen for a building bed, unless the player is viewing
 * a friend's home. The bed number comes from the name of the item's parent object. It is stored on
 * the item controller, which is passed to the popup as its param.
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
using FennoDex.Event;

public class NotCheckHeroInfoDelegate : UIDelegate {
	public GameObject uiRoot;

	Dictionary<string,object> param = new Dictionary<string,object> ();
	public void onClick(GameObject obj){
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
		if(isFriendHome){
			return;
		}
		GameObject homeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		UIBuildingInfoItemController ctrl = uiRoot.GetComponent<UIBuildingInfoItemController>();
		// int.Parse throws if the parent name is not a number.
		ctrl.bedIndex = int.Parse(ctrl.transform.parent.gameObject.name);

		GameEvent newEvent =  FennoDex.Util.LuaUtil.createGameEvent("Game.PopUI");
		newEvent.Param.Add("uiName", "UIBagHeroList");
		newEvent.Param.Add("bundleName", "Global");
		newEvent.Param.Add("param", ctrl);
		// The click type is set before the event is pushed, marking the list as opened for a
		// building. The event goes to the home root rather than the application object.
		FennoDex.Util.LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, 
		                                                        "heroList_click_type",
		                                                         "BuildingHeroList");
		EventManager.Instance.pushEvent(newEvent, homeRoot);
	}

}
