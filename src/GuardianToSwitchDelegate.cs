/*
 * Switch button on the guardian page: each click pushes a "Game.PopUI" event that opens
 * UIGuardianSwitch from the GuildScene bundle, with no parameter.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.Network.Http.Request;


using com.model.thrift.game;
using com.message.thrift.city;
using com.model.bean.game.spec;

public class GuardianToSwitchDelegate : UIDelegate
{
	public GuardianToSwitchDelegate()
	{
	}
	
	public void onClick(GameObject obj)
	{		
		GameEvent ge = LuaUtil.createGameEvent ("Game.PopUI");
		
		ge.Param.Add ("uiName", "UIGuardianSwitch");
		ge.Param.Add ("bundleName", "GuildScene");
		
		EventManager.Instance.pushEvent (ge, FennoDexApplication.Instance.gameObject);
	}
}
