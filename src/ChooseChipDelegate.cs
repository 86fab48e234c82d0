/*
 * Opens the equipment chip synthesis popup for the chip held by this icon's controller. It pushes
 * a Game.PopUI event naming UIEquipChipSynthetic in the Global bundle, with the chip data as its
 * param.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using com.message.thrift.city;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.UI;
using FennoDex.Event;

public class ChooseChipDelegate :UIDelegate
{
	public GameObject uiRoot;

	public void onClick(GameObject obj)
	{
		UIEquipChipIconController ctrl = uiRoot.GetComponent<UIEquipChipIconController> ();
		UIEquipChipController parentClrl = ctrl.uiRoot.GetComponent<UIEquipChipController>();
		string tag = obj.transform.parent.gameObject.name;
		DChip equipDate = ctrl.equipData;
		IEquip equipSpec = ctrl.equipSpec;
		string current_scene=FennoDexApplication.Instance.Variables["current_scene"] as string;
		// The event goes to the current scene's root, looked up as current_scene plus "Root". For
		// example, "Home" gives "HomeRoot".
		GameObject sceneRoot = FennoDexApplication.Instance.Variables [current_scene+"Root"] as GameObject;
		GameEvent GE = LuaUtil.createGameEvent ("Game.PopUI");
		GE.Param.Add ("uiName", "UIEquipChipSynthetic");
		GE.Param.Add ("bundleName", "Global");
		GE.Param.Add("param",equipDate);
		EventManager.Instance.pushEvent (GE, sceneRoot);
	}
}
