/*
 * Claims one day of the seven-day sign-in. onClick posts the request with the day taken from the
 * button parent's name and disables the button at once. handleMessage applies the city and award
 * data, reports each awarded hero to the statistics call, refreshes the main UI, and shows a
 * level-up when the award raised the player level. Unlike the daily sign-in, the day number is
 * sent as read, with no offset.
 */
using System;
using System.Collections.Generic;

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

public class GainSevenDaySingInDelegate : UIDelegate {
	
	public GainSevenDaySingInDelegate()
	{
	}
	
	public void onClick(GameObject obj)
	{
		GameObject homeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		HomeController playerCtrl = homeRoot.GetComponent<HomeController>();
		HttpRequest req = HttpRequest.createInstance (typeof(MEveryDaySignInOperation));
		req.HandleMessage = handleMessage;
		MEveryDaySignInOperation reqBody = req.RequestData as MEveryDaySignInOperation;
		reqBody.OpType = MEveryDaySignInOperationConstants.SEVENDAY_SIGNIN;
		reqBody.CityId = playerCtrl.data.Id_I;
		// The parent name is parsed and sent unchanged, so a parent named "5" claims day 5. A
		// non-numeric name makes Int32.Parse throw before anything is posted.
		reqBody.SignInDay = Int32.Parse(obj.transform.parent.name);
		
		HttpTransport.Instance.post (req);
		// The button is disabled and its labels swapped as soon as the request is posted, without
		// waiting for the reply.
		obj.GetComponent<UIButton>().isEnabled = false;
		obj.transform.FindChild("Label1").gameObject.SetActive(false);
		obj.transform.FindChild("Label2").gameObject.SetActive(true);
		UIManager.waiting.show ();
	}
	
	private void handleMessage(IRequest req) {
		MEveryDaySignInOperation reqBody = MessageUtil.getResponseData (req) as MEveryDaySignInOperation;
		DPlayerProfile beforePlayerProfile = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		// Captured before the updates below, so the level-up test compares against the old level.
		int beforePlayerLevel = beforePlayerProfile.Level_K;
		K0Util.instance.updatePlayerData (reqBody.CityProfile);
		K0Util.instance.updatePlayerData (reqBody.Award.BagProfile);
		K0Util.instance.updatePlayerData (reqBody.Award.PlayerProfile);
		K0Util.instance.updatePlayerDataList ("HeroBagList", reqBody.Award.BagHeroList);
		K0Util.instance.updatePlayerDataList ("HeroChipList", reqBody.Award.HeroChipList);
		K0Util.instance.updatePlayerDataList ("EquipList", reqBody.Award.EquipList);
		K0Util.instance.updatePlayerDataList ("EquipChipList", reqBody.Award.EquipChipList);
		K0Util.instance.updatePlayerDataList ("GemList", reqBody.Award.GemList);
		K0Util.instance.updatePlayerDataList ("MedicaList", reqBody.Award.MedicaList);
		K0Util.instance.updatePlayerDataList ("PropList", reqBody.Award.PropList);
		// Each awarded hero is looked up in the spec by RefId and reported with its spec Id and
		// its quality as text.
		if(reqBody.Award.BagHeroList != null) {
			foreach(DHero dhero in reqBody.Award.BagHeroList) {
				IHero iHero = FennoDexApplication.getSpecItem<IHero> (dhero.RefId);
				Dictionary<string,object> param = new Dictionary<string, object>();
				param.Add("heroId",iHero.Id);
				param.Add("hero_quality",iHero.Quality.ToString());
				TELROLIX.Native.GameDataStatistics.onEvent(TELROLIX.Native.GameDataStatistics.EVENTID_GAIN_HERO,param);
			}
		}
		K0Util.instance.checkMessageExtension (reqBody);
		UIMainController.Instance.SetGoldAndDiamondAndFriend ();
		UIMainController.Instance.updateRes ();
		if (reqBody.Award.PlayerProfile != null && reqBody.Award.PlayerProfile.Level_K > beforePlayerLevel) {
			UIMainController.Instance.setUIKingdomLevelUp(beforePlayerLevel);
		}
		UIManager.waiting.hide ();
	}
}
