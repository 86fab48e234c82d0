/*
 * Sends the daily sign-in request for one day item. On reply it applies the city, player and award
 * data, updates the item and the main UI, and shows a level-up if the award raised the player
 * level. The ctrl field links the item controller: its object name gives the day index, and its
 * uirootctrl is refreshed after the reply.
 */
using System;

using UnityEngine;
using FennoDex.Network.Http.Request;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;
using com.model.thrift.game;
using com.message.thrift.city;
using com.model.bean.game.spec;
using HttpTransport = FennoDex.Network.Http.HttpTransport;

public class GainEveryDaySingInDelegate : UIDelegate {
	
	public UIEveryDaySignInItemController ctrl;

	public GainEveryDaySingInDelegate()
	{
	}

	public void onClick(GameObject obj)
	{
		GameObject homeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		HomeController playerCtrl = homeRoot.GetComponent<HomeController>();
		HttpRequest req = HttpRequest.createInstance (typeof(MEveryDaySignInOperation));
		req.HandleMessage = handleMessage;
		MEveryDaySignInOperation reqBody = req.RequestData as MEveryDaySignInOperation;
		reqBody.OpType = MEveryDaySignInOperationConstants.EVERYDAY_SIGNIN;
		reqBody.CityId = playerCtrl.data.Id_I;
		// ctrl.name holds a zero-based index and the server gets a one-based day, so name "3"
		// sends SignInDay 4.
		reqBody.SignInDay = Int32.Parse(ctrl.name)+1;

		HttpTransport.Instance.post (req);
		UIManager.waiting.show ();
	}

	private void handleMessage(IRequest req) {
		MEveryDaySignInOperation reqBody = MessageUtil.getResponseData (req) as MEveryDaySignInOperation;
		DPlayerProfile beforePlayerProfile = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		// The level is read into a local before the updates below, so the later comparison uses
		// the level from before this reply.
		int beforePlayerLevel = beforePlayerProfile.Level_K;
		K0Util.instance.updatePlayerData (reqBody.CityProfile);
		K0Util.instance.updatePlayerData (reqBody.PlayerProfile);
		K0Util.instance.updatePlayerData (reqBody.Award.BagProfile);
		K0Util.instance.updatePlayerData (reqBody.Award.PlayerProfile);
		K0Util.instance.updatePlayerDataList ("HeroBagList", reqBody.Award.BagHeroList);
		K0Util.instance.updatePlayerDataList ("HeroChipList", reqBody.Award.HeroChipList);
		K0Util.instance.updatePlayerDataList ("EquipList", reqBody.Award.EquipList);
		K0Util.instance.updatePlayerDataList ("EquipChipList", reqBody.Award.EquipChipList);
		K0Util.instance.updatePlayerDataList ("GemList", reqBody.Award.GemList);
		K0Util.instance.updatePlayerDataList ("MedicaList", reqBody.Award.MedicaList);
		K0Util.instance.updatePlayerDataList ("PropList", reqBody.Award.PropList);
		K0Util.instance.checkMessageExtension (reqBody);
		// Reads back the same zero-based index: name "3" picks SignInList[3], the entry for day 4.
		ctrl.changeState (reqBody.PlayerProfile.SignInList [Int32.Parse (ctrl.name)],reqBody.PlayerProfile);
		ctrl.uirootctrl.DetailInfo ();
		UIMainController.Instance.SetGoldAndDiamondAndFriend ();
		UIMainController.Instance.updateRes ();
		// Level-up shows only when the award carried a profile with a higher Level_K. For example,
		// level 9 before and 10 after calls setUIKingdomLevelUp with 9.
		if (reqBody.Award.PlayerProfile != null && reqBody.Award.PlayerProfile.Level_K > beforePlayerLevel) {
			UIMainController.Instance.setUIKingdomLevelUp(beforePlayerLevel);
		}
		UIManager.waiting.hide ();
	}
}
