/*
 * Opens a popup by pushing a Game.PopUI event on the application object, with an empty uiName, the
 * "Home" bundle and uiRootCtrl's guild as its param.
 */
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.UI;

public class ShowGuildApplicantsController : UIDelegate
{
    public UIGuildCreatedController uiRootCtrl;


    public override void onClick(UnityEngine.GameObject obj)
    {
        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
        evt.Param.Add("uiName", string.Empty);
		evt.Param.Add("bundleName", "Home");
        evt.Param.Add("param", uiRootCtrl.guild);
        EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
    }
}
