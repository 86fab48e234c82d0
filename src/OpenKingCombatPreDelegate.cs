/*
 * Opens "UIKingCombatPrepare" from the Global bundle by pushing a Game.PopUI event with no
 * parameters onto the HomeRoot object, whatever the current scene is.
 */
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Util;
using UnityEngine;

public class OpenKingCombatPreDelegate : FennoDex.Delegate.UIDelegate
{
    public void onClick(GameObject obj)
    {
        
        GameObject mainRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
        ev.Param.Add("uiName", "UIKingCombatPrepare");
        ev.Param.Add("bundleName", "Global");

        EventManager.Instance.pushEvent(ev, mainRoot);
    }
}
