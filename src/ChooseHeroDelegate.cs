/*
 * Opens the bag hero list in food-selection mode. This works only when the current scene is Home,
 * by pushing a Game.PopUI event for UIBagHeroList to the home root.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.UI;
using FennoDex.Event;

public class ChooseHeroDelegate :UIDelegate
{

	public void onClick(GameObject obj)
	{
		string current_scene=FennoDexApplication.Instance.Variables["current_scene"] as string;
		Dictionary<string,object> data = new Dictionary<string, object>();
		// Only the Home scene is handled. Clicks in any other scene do nothing.
		if(current_scene=="Home")
		{
			GameObject uiRoot = FennoDexApplication.Instance.Variables ["HomeRoot"] as GameObject;
			GameEvent GE = LuaUtil.createGameEvent ("Game.PopUI");
			GE.Param.Add ("uiName", "UIBagHeroList");
			GE.Param.Add ("bundleName", "Global");
			// heroList_click_type is set to FoodHeroList in the shared variables before the event
			// is pushed.
			LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "heroList_click_type", "FoodHeroList");
			EventManager.Instance.pushEvent (GE, uiRoot);
		}
	}


}
