/*
 * Opens the wild adventure rules UI, with no server request, by pushing a Game.PopUI event for
 * UIWildAdventureGuize from the WildAdventure bundle to the application object.
 */
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.Util;
public class OpenWildAdventureRuleDelegate : UIDelegate
{
	public OpenWildAdventureRuleDelegate ()
	{
	}
	
	public void onClick (UnityEngine.GameObject obj)
	{
        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
        evt.Param.Add("uiName", "UIWildAdventureGuize");
        evt.Param.Add("bundleName", "WildAdventure");
        EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
	}
}
