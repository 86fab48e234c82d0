/*
 * Upgrade button in the gem detail view. When the gem spec has an upgrade target, it pops the
 * UIGemUP window with the current gem data as its parameter.
 */
using System;

using UnityEngine;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;

/// <summary>
/// 宝石详细界面宝石升级(UIGemDetail)，宝石是否可以升级，可以就popUI升级
/// </summary>
public class GemUpgradeDelegate : UIDelegate
{
	
	public UIGemDetailController uiRootCtrl;

	public void onClick(GameObject obj)
	{
		// The click does nothing when UpgradeId is empty or the literal text "null".
		if (this.uiRootCtrl.gemSpec.UpgradeId.Equals (String.Empty) || this.uiRootCtrl.gemSpec.UpgradeId.Equals("null")) {
			return ;
		}
		GameEvent ge = LuaUtil.createGameEvent("Game.PopUI");
		ge.Param.Add("uiName", "UIGemUP");
		ge.Param.Add("bundleName", "Global");
		ge.Param.Add("param", this.uiRootCtrl.gemData);
		EventManager.Instance.pushEvent(ge, FennoDexApplication.Instance.gameObject);
	}
}
