/*
 * Opens the language list popup, UILanguageList from the Launch bundle, by pushing a Game.PopUI
 * event to the application object.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Application;
using FennoDex.Cache;
using FennoDex.Event;
using FennoDex.Util;


public class LoginSwitchLanguageDelegate : UIDelegate {

	public void onClick(GameObject obj) {
		GameEvent event_ = LuaUtil.createGameEvent("Game.PopUI");
		event_.Param.Add("uiName", "UILanguageList");
		event_.Param.Add("bundleName", "Launch");
		EventManager.Instance.pushEvent(event_, 
		                                FennoDexApplication.Instance.gameObject);
	}
}
