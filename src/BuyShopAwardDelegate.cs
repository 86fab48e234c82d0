/*
 * Buys the gem shown in the gem detail view. If resource slot 1 covers the gem's SalePrice[1], it
 * pushes a Game.BuyEquip event with the gem id to the UI root. Otherwise it pushes and runs
 * Game.BuyField from the same root.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.UI;
using FennoDex.Event;
using com.model.bean.game.spec;

public class BuyShopAwardDelegate :UIDelegate
{
	public GameObject uiRoot;

	private UIGemDetailController shopDetailCtrl;
	private DCity cityData;

	public void onClick(GameObject obj){
		shopDetailCtrl = uiRoot.GetComponent<UIGemDetailController> ();
		cityData = FennoDexApplication.Instance.Variables ["DCity"] as DCity;
		DPlayerProfile playerProfile =FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		GameObject root =uiRoot;
		IGem gemSpec = shopDetailCtrl.gemSpec;

		// Only slot 1 is compared. An exact balance, giving 0 after subtraction, still counts as
		// affordable.
		if (playerProfile.CurRes [1] - gemSpec.SalePrice [1] >= 0) {
			GameEvent GE =LuaUtil.createGameEvent("Game.BuyEquip");
			GE.Param.Add("awardId",gemSpec.Id);
			EventManager.Instance.pushEvent(GE,root);
		} else {
			GameEvent gameEvent = LuaUtil.createGameEvent ("Game.BuyField");
			EventManager.Instance.pushEventAndExcute (gameEvent, root);
		}
	}

}
