/*
 * Opens the "UIShop-heizhuan" popup from the Global bundle by pushing a Game.PopUI event, with no
 * parameters, onto the application object.
 */
using FennoDex.Event;
using FennoDex.Util;

public class OpenHeiZuanDelegate : FennoDex.Delegate.UIDelegate
{
    public void onClick(UnityEngine.GameObject obj)
    {
        GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
        ev.Param.Add("uiName", "UIShop-heizhuan");
        ev.Param.Add("bundleName", "Global");
        EventManager.Instance.pushEvent(ev, FennoDex.Application.FennoDexApplication.Instance.gameObject);
    }
}
