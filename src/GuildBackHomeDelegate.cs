/*
 * Clicking this UI element switches to the Home scene by pushing a Game.SwitchScene event through
 * pushEventAndExcute.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;

public class GuildBackHomeDelegate : UIDelegate {
	
	public void onClick(GameObject obj) {
		GameEvent ge = LuaUtil.createGameEvent("Game.SwitchScene");
		ge.Param.Add("sceneName", "Home");
		EventManager.Instance.pushEventAndExcute(ge, FennoDexApplication.Instance.gameObject);
	}
	
}
