/*
 * Opens the UIKingtop panel from the Global bundle with no parameter. The pop-up event is sent to
 * the root object of the current scene, which is looked up as the "current_scene" value followed
 * by "Root".
 */
using UnityEngine;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.Network;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Application;
using com.model.thrift.game;
using com.message.thrift.city;

public class OpenKingRankingDelegate : UIDelegate
{
    public void onClick(GameObject obj)
    {
        
        string current = FennoDexApplication.Instance.Variables["current_scene"] as string;
        GameObject currentRoot = FennoDexApplication.Instance.Variables[current + "Root"] as GameObject;
        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
        evt.Param.Add("uiName", "UIKingtop");
        evt.Param.Add("bundleName", "Global");
        EventManager.Instance.pushEvent(evt, currentRoot);
    }
}
