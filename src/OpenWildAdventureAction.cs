/*
 * Opens the wild adventure feature. When the food city has no WildLevel set, it pops the
 * "UIyewaitanxian-xuanze" UI from the "Home" bundle through a "Game.PopUI" event. Otherwise it
 * goes straight to the adventure through UIWildAdventureChooseController.
 */
using UnityEngine;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.Util;
using com.model.thrift.game;

public class OpenWildAdventureAction : FrameAction
{
	public OpenWildAdventureAction()
	{
	}
	
	public override void execute(IEvent e)
	{
		DPlayerProfile player_profile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		DFoodCity food_city = FennoDexApplication.Instance.Variables["DFoodCity"] as DFoodCity;
		// A null WildLevel and an empty one both take the selection-UI path.
		if( string.IsNullOrEmpty(food_city.WildLevel) )
		{
			GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
			evt.Param.Add("uiName", "UIyewaitanxian-xuanze");
			evt.Param.Add("bundleName", "Home");
			EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
		}
		else
		{
			UIWildAdventureChooseController.goToWildAdventureButton();
		}
	}
}
