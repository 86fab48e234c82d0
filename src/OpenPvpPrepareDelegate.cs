/*
 * Opens the same "UIPvpzhenrong-1" popup as OpenPvpPrepareController by pushing "Game.PopUI" from
 * root, but passes no "param" entry with it.
 */
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Application;
using UnityEngine;

public class OpenPvpPrepareDelegate : UIDelegate {
	
	public GameObject root;
	public OpenPvpPrepareDelegate() : base()
	{
	}
	
	public void onClick(GameObject obj)
	{
		GameEvent e = LuaUtil.createGameEvent("Game.PopUI");
        e.Param.Add("uiName", "UIPvpzhenrong-1");
        e.Param.Add("bundleName", "PvpScene");
        EventManager.Instance.pushEvent(e, root);
	}
}
