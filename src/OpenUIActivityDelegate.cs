/*
 * Opens the activity UI by pushing a Game.PopUI event that names the UIActivity view and the Home
 * bundle, targeted at the HomeRoot object kept in the application variables.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using UnityEngine;
using Object = UnityEngine.Object;

public class OpenUIActivityDelegate : UIDelegate
{
	public override void onClick (GameObject obj)
	{
		GameObject homeRoot = FennoDexApplication.Instance.Variables ["HomeRoot"] as GameObject;
		GameEvent openui = LuaUtil.createGameEvent ("Game.PopUI");
		openui.Param.Add ("uiName", "UIActivity");
		openui.Param.Add ("bundleName", "Home");
		EventManager.Instance.pushEvent (openui, homeRoot);
	}
}
