/*
 * Opens the language list popup. It pushes a "Game.PopUI" event with the UI and bundle names,
 * aimed at the home root object stored in the shared variables under "HomeRoot".
 */
using UnityEngine;
using FennoDex.Event;
using FennoDex.Delegate;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.UI;
using FennoDex.Util;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class SwitchLanguageDelegate : UIDelegate {

	public void onClick(GameObject obj)
	{
	    GameObject root = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;

	    GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
	    evt.Param.Add("uiName","UILanguageList");
	    evt.Param.Add("bundleName","Home");
	    EventManager.Instance.pushEvent(evt, root);
	}
}
