/*
 * Sets the shared "caipu" and "caipu1" variables to 1, then opens the UIFood-caipu1 popup from the
 * Home bundle. The variables are in place before the Game.PopUI event is pushed.
 */
using UnityEngine;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Delegate;
using FennoDex.Util;

public class MenuDelegate : UIDelegate {
	public void onClick(GameObject obj) {
		LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "caipu", 1);
		LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "caipu1", 1);
		GameEvent event_ = LuaUtil.createGameEvent("Game.PopUI");
		event_.Param.Add("uiName", "UIFood-caipu1");
		event_.Param.Add("bundleName", "Home");
		EventManager.Instance.pushEvent(event_, FennoDexApplication.Instance.gameObject);
	}
}
