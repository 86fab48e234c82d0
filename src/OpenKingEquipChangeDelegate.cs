/*
 * Opens the global backpack filtered to equipment, limited by the type of the king equipment shown
 * in ctrl, and sets the kingEquipMod flag before the popup event is pushed to the current scene's
 * root.
 */
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using UnityEngine;

public class OpenKingEquipChangeDelegate : UIDelegate
{
	public UIKingEquipDetailInfoController ctrl;

	public OpenKingEquipChangeDelegate()
	{
	}

	public void onClick(GameObject obj)
	{
		string key = FennoDexApplication.Instance.Variables["current_scene"] as string;
		GameObject gameObject = FennoDexApplication.Instance.Variables[key + "Root"] as GameObject;
		GameEvent gameEvent = LuaUtil.createGameEvent("Game.PopUI");
		gameEvent.Param.Add("uiName", "UIBackpack");
		gameEvent.Param.Add("bundleName", "Global");
		Dictionary<string, object> value = new Dictionary<string, object>();
		value.Add("BagType", "equip");
		// Limit passes the type of the shown equipment to the backpack as text.
		value.Add("Limit", ctrl.equipInfo.Type.ToString());
		gameEvent.Param.Add("param", value);
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "kingEquipMod", true);
		EventManager.Instance.pushEvent(gameEvent, gameObject);
	}
}
