/*
 * Opens the "UIPvpguize" popup from the PvpScene bundle by pushing a "Game.PopUI" event to the
 * scene root stored under "PvpSceneRoot".
 */
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.UI;
using UnityEngine;

public class OpenPvpRuleDelegate : UIDelegate
{
	public OpenPvpRuleDelegate() : base()
	{
	}

	public void onClick(GameObject obj)
	{
		GameObject root = FennoDexApplication.Instance.Variables["PvpSceneRoot"] as GameObject;
		
		GameEvent e = LuaUtil.createGameEvent("Game.PopUI");
        e.Param.Add("uiName", "UIPvpguize");
        e.Param.Add("bundleName", "PvpScene");
        EventManager.Instance.pushEvent(e, root);
	}
}
