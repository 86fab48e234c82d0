/*
 * Returns to the home scene by firing Game.SwitchScene with sceneName "Home" on the application
 * object.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Application;

public class KingBackHomeDelegate : UIDelegate {
	public void onClick(GameObject obj){
		GameEvent switchScene = LuaUtil.createGameEvent("Game.SwitchScene");
		switchScene.Param.Add("sceneName", "Home");
		EventManager.Instance.pushEventAndExcute(switchScene, FennoDexApplication.Instance.gameObject);
	}
}
