/*
 * Switches between the Home and World scenes: it clears all open UI, then fires a scene-switch
 * event that runs immediately.
 */
using UnityEngine;
using FennoDex.Event;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.UI;

public class SwitchSceneDelegate : UIDelegate {
	public void onClick(GameObject obj)
	{
		string curScene = FennoDexApplication.Instance.Variables["current_scene"] as string;
		// Any current scene other than "Home" or "World", including a missing entry, leads to
		// "Home".
		string nextScene = "Home";

		if(curScene == "Home"){
			nextScene = "World";
		}

		if(curScene == "World"){
			nextScene = "Home";
		}

		//clear all ui

		UIManager.Instance.popAllUI();
		GameEvent evt = LuaUtil.createGameEvent("Game.SwitchScene");
		evt.Param.Add("sceneName", nextScene);
		EventManager.Instance.pushEventAndExcute(evt, FennoDexApplication.Instance.gameObject);
	}
}
