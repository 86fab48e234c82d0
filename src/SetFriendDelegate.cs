/*
 * Opens the global UIHeroInfo_now panel for a friend's hero by pushing a Game.PopUI event.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Log;
using FennoDex.Event;

public class SetFriendDelegate : UIDelegate {
	
	public GameObject uiRoot = null;

	public void onClick(GameObject obj){
		UIFriendHeroListItemController ctrl = uiRoot.GetComponent<UIFriendHeroListItemController>();
		
		GameEvent eve = LuaUtil.createGameEvent("Game.PopUI");
		eve.Param.Add("uiName","UIHeroInfo_now");
		eve.Param.Add("bundleName","Global");
		
		// The panel receives the hero data and the reason setFriendTeam inside a nested param
		// dictionary.
		Dictionary<string,object> param = new Dictionary<string,object>();
		param.Add("heroData", ctrl.heroData);
		param.Add("reason", "setFriendTeam");
		eve.Param.Add("param",param);
		
		EventManager.Instance.pushEvent(eve,FennoDexApplication.Instance.gameObject);
	}
}
