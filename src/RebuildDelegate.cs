/*
 * Opens the UICreateBuilding screen from the Home bundle by raising a Game.PopUI event on the
 * stored HomeRoot object, with no parameters passed.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
public class RebuildDelegate : UIDelegate
{
    public void onClick(GameObject obj)
    {
        GameObject root = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        GameEvent eventSwitch = LuaUtil.createGameEvent("Game.PopUI");
        eventSwitch.Param.Add("uiName", "UICreateBuilding");
        eventSwitch.Param.Add("bundleName", "Home");
        EventManager.Instance.pushEvent(eventSwitch, root);
    }
}
