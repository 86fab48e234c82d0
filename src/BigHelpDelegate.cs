/*
 * On click, pushes a Game.PopUI event asking for the UICommon-help interface from the Global
 * bundle, sent to the application's own game object rather than to a UI root.
 */
using UnityEngine;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;

public class BigHelpDelegate : UIDelegate
{
    public void onClick(GameObject obj)
    {
        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
        evt.Param.Add("uiName", "UICommon-help");
        evt.Param.Add("bundleName", "Global");
        EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
    }
}
