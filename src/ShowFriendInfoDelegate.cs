/*
 * Opens the UIFriendMessage popup from the Global bundle for the bound friend list item. It pushes
 * a Game.PopUI event to HomeRoot and passes the friend data, the type "friend" and the item
 * controller in one dictionary.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Event;
using com.model.thrift.game;
using FennoDex.Util;
using System.Collections.Generic;

public class ShowFriendInfoDelegate : UIDelegate
{
	public UIFriendListItemController uiRootCtrl;	
	
	public void onClick (GameObject obj)
	{
		GameObject uiRoot = FennoDexApplication.Instance.Variables ["HomeRoot"] as GameObject;
		GameEvent evt = LuaUtil.createGameEvent ("Game.PopUI");
		evt.Param.Add ("uiName", "UIFriendMessage");
		evt.Param.Add ("bundleName", "Global");
		Dictionary<string,object> param = new Dictionary<string, object> ();

		param.Add ("friend", uiRootCtrl.playerData);
		param.Add ("type","friend");
		param.Add("ctrl",uiRootCtrl);
		evt.Param.Add ("param", param);
		EventManager.Instance.pushEvent (evt, uiRoot);
	}
}
