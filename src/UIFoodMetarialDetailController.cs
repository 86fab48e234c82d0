/*
 * Shows one food material's icon, name, owned count, first sale price and description from a spec
 * passed in transData, then lets the player slot it through a bag request. Start pulls the spec
 * from the "spec" key and calls Detail, which finds the matching owned entry in the shared
 * PropList and stores it in foodMetarialData. slotfoodMetarial builds its request from that stored
 * entry. handleMessage uses the entry again to drop it locally when the server returns no prop,
 * then closes this view and hides the waiting overlay.
 */
using System;
using System.Collections.Generic;
using FennoDex.UI;
using UnityEngine;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using LitJson;
using FennoDex.Application;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class UIFoodMetarialDetailController : UIController {
	public UISprite foodMetarialIcon;
	public UILabel foodMetarialName;
	public UILabel foodMetarialNum;
	public UILabel foodMetarialPrice;
	public UILabel foodMetarialInfo;
	public GameObject buy;
	public GameObject use;
	public GameObject slot;
	public GameObject sure;
	public Dictionary<string,object> temp = new Dictionary<string, object>();

	/// <summary>
	/// Owned entry found by Detail; it stays null when the player holds none, and slotfoodMetarial
	/// then does nothing.
	/// </summary>
	public DProp foodMetarialData{get;set;}
	public IProp foodMetarialSpec{get;set;}

	void Start () {
		initBackground ();
		temp = transData as Dictionary<string, object>;
		foodMetarialSpec = temp ["spec"] as IProp;
		Detail (foodMetarialSpec);
	}

	public void Detail(IProp foodMetarialSpec){
		JsonData jsStr = FennoDexApplication.Instance.Config ["string"] as JsonData;
		List<DProp> propList = FennoDexApplication.Instance.Variables ["PropList"] as List<DProp>;
		// Takes the first owned prop whose RefId equals the spec id; later entries with the same
		// id are ignored.
		foreach(DProp metarial in propList){
			if (metarial.RefId == foodMetarialSpec.Id) {
				foodMetarialData = metarial;
				break;
			}
		}

		foodMetarialIcon.spriteName = foodMetarialSpec.Icon;
		foodMetarialName.text = JsonUtil.getString ("ui.prop.name." + foodMetarialSpec.Id);
		if(foodMetarialData != null){
			foodMetarialNum.text = foodMetarialData.PropNum.ToString ();
		}else{
			foodMetarialNum.text = "0";
		}
		foodMetarialPrice.text = foodMetarialSpec.SalePrice[0].ToString();
		foodMetarialInfo.text = JsonUtil.getString ("ui.prop.description." + foodMetarialSpec.Id);

		if (temp.ContainsKey ("reason")) {
			string reason = temp ["reason"] as string;
		}

		// Ids with the "prop-a" prefix get only the confirm button, and every other id gets only
		// the slot button; buy and use stay hidden in both cases.
		if (foodMetarialSpec.Id.StartsWith ("prop-a")) {
			buy.SetActive (false);
			use.SetActive (false);
			slot.SetActive (false);
			sure.SetActive(true);
		} else {
			buy.SetActive (false);
			use.SetActive (false);
			slot.SetActive (true);
			sure.SetActive(false);
		}
	}

	public void confirm(){
		UIManager.Instance.popUI (1, true);
	}

	public void slotfoodMetarial(){
		if (foodMetarialData == null) {
			return;
		}
		DBag bag = FennoDexApplication.Instance.Variables ["DBag"] as DBag;
		HttpRequest req = HttpRequest.createInstance (typeof(com.message.thrift.city.MBagOperation));
		req.HandleMessage = handleMessage;
		com.message.thrift.city.MBagOperation reqData = req.RequestData as com.message.thrift.city.MBagOperation;
		reqData.OpType = com.message.thrift.city.MBagOperationConstants.SLOT;
		reqData.BagId = bag.Id_I;
		reqData.BagRefId = foodMetarialData.RefId;
		reqData.SlotAwardId = foodMetarialData.Id_I;

		// The waiting overlay shown here is hidden at the end of handleMessage.
		HttpTransport.Instance.post (req);
		UIManager.waiting.show ();
	}
	void handleMessage(IRequest req){
		com.message.thrift.city.MBagOperation reqData = MessageUtil.getResponseData (req) as com.message.thrift.city.MBagOperation;
		DProp metarialData = reqData.Prop;
		// A returned prop replaces the local entry with the server's state; a null prop means none
		// is left, so the stored entry is removed from PropList.
		if (metarialData != null) {
			K0Util.instance.updatePlayerData ("PropList",metarialData);
		} else {
			K0Util.instance.removePlayerData ("PropList",foodMetarialData);
		}
		UIManager.Instance.popUI (1, true);

		K0Util.instance.checkMessageExtension (reqData);
		UIManager.waiting.hide ();
	}
}
