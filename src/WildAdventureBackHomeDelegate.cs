/*
 * Leaves the wild adventure screen by destroying its controller's object and executing a
 * Game.SwitchScene event to Home on the application object. Unity's Destroy removes the object at
 * the end of the current frame.
 */
using UnityEngine;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Application;
using LitJson;
using FennoDex.UI;
using FennoDex.Action;
using FennoDex;
using FennoDex.Util;
using FennoDex.Event;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Delegate;

public class WildAdventureBackHomeDelegate : UIDelegate
{
	public UIWildAdventureController uiWildAdventureCtrl;
	public void onClick (GameObject obj)
	{
		Destroy(uiWildAdventureCtrl.gameObject);
		GameEvent evt = LuaUtil.createGameEvent ("Game.SwitchScene");
		evt.Param.Add ("sceneName", "Home");
		EventManager.Instance.pushEventAndExcute (evt, FennoDexApplication.Instance.gameObject);
	}
}
