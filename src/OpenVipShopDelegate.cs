/*
 * Opens the UIVipLevel-1 popup from the Global bundle. A click on the object named "chongzhi"
 * opens it in VST_SHOP mode, and any other object opens it in VST_PRIVILEGE mode.
 */
using System;
using FennoDex.Delegate;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;

public class OpenVipShopDelegate : UIDelegate
{
		public UIGiftShopItemControllercs uiRootCtrl;
	
		public OpenVipShopDelegate ()
		{
		}
	
		public void onClick (GameObject obj)
		{
			if (obj.name.Equals ("chongzhi")) {
				// Only the first-charge controller subtype is stored under "buyDiamondUIRootCtrl"
				// before the shop opens; other controllers are not stored.
				if (uiRootCtrl is UIFirstChargeGiftShopItemControllercs) {
					LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "buyDiamondUIRootCtrl", uiRootCtrl);
				}
				GameEvent evt = LuaUtil.createGameEvent ("Game.PopUI");
				evt.Param.Add ("uiName", "UIVipLevel-1");
				evt.Param.Add ("bundleName", "Global");
				evt.Param.Add ("param", UIVipShowType.VST_SHOP);
				EventManager.Instance.pushEvent (evt, FennoDexApplication.Instance.gameObject);
			} else {
				GameEvent evt = LuaUtil.createGameEvent ("Game.PopUI");
				evt.Param.Add ("uiName", "UIVipLevel-1");
				evt.Param.Add ("bundleName", "Global");
				evt.Param.Add ("param", UIVipShowType.VST_PRIVILEGE);
				EventManager.Instance.pushEvent (evt, FennoDexApplication.Instance.gameObject);
			}
		}
}
