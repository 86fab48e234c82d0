/*
 * Opens the hero summon panel "UIPubHeroSummon" from the Home bundle by pushing a Game.PopUI event
 * to the HomeRoot object when clicked.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using UnityEngine;
public class HotelSummonHeroDelegate : UIDelegate
{
    public void onClick(GameObject obj)
    {
        GameObject variable = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        GameEvent gameEvent = LuaUtil.createGameEvent("Game.PopUI");
        gameEvent.Param.Add("uiName", "UIPubHeroSummon");
        gameEvent.Param.Add("bundleName", "Home");
        EventManager.Instance.pushEvent(gameEvent, variable);
    }
}
