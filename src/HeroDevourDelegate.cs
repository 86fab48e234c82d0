/*
 * Opens the UIBagHeroList window from the Global bundle and passes it, as "param", the
 * UIHeroChipItemInController found on uiRoot.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;

/// <summary>
/// 湖入界面消耗魂石界面(UIHeroChip)，魂石是否足够进化/升级按钮
/// </summary>
public class HeroDevourDelegate : UIDelegate
{
	public UnityEngine.GameObject uiRoot;
	
	private Dictionary<string, object> param = new Dictionary<string, object>();

	public void onClick(GameObject obj)
	{
		GameObject homeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		UIHeroChipItemInController refreshSelect = uiRoot.GetComponent<UIHeroChipItemInController>();
		
		GameEvent ge = LuaUtil.createGameEvent ("Game.PopUI");
		
		ge.Param.Add ("uiName", "UIBagHeroList");
		ge.Param.Add ("bundleName", "Global");
		ge.Param.Add ("param", refreshSelect);
		// This event targets the HomeRoot object from Variables, not the application object that
		// other popup buttons use.
		EventManager.Instance.pushEvent (ge, homeRoot);
	}
}
