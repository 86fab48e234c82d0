/*
 * Opens the UIOption panel from the Global bundle with no parameter. The event is sent to the
 * application's game object rather than to a scene root.
 */
using UnityEngine;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Delegate;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Network;
public class OpenSettingDelegate : UIDelegate
{
	public void onClick(GameObject obj)
	{
		GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
		evt.Param.Add("uiName", "UIOption");
		evt.Param.Add("bundleName", "Global");
		
		EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
	}	
    
}
