/*
 * Handles a tap on a gift shop item by building a payment order, asking the server for an order
 * id, then handing the order to the native SDK for payment. onClick checks the channel's pay flag
 * and caches VIP data, channel config and the item's diamond spec. RequestOrderID turns these into
 * the payInfo dictionary and posts it as a GET_ORDERID operation. confirmBuyDiamond runs on the
 * response, adds the returned order id to the same dictionary and reports the charge request.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using FennoDex.UI;
using FennoDex.Delegate;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using FennoDex.Network;
using FennoDex.Network.Http;
using FennoDex.Application;
using Msg = com.message.thrift.city;
using com.message.thrift.login;
using com.model.thrift.game;
using com.model.thrift.@global;
using com.model.bean.game.spec;
using TELROLIX.Native;

public class BuyGiftDelegate : UIDelegate
{
	/// <summary>
	/// Must be set before onClick runs, since its diamondSpec and giftShopSpec feed every later
	/// step.
	/// </summary>
	public UIGiftShopItemControllercs uiRootCtrl;
	private IDiamondShop diamondItemInfo;
	private DVip vipData;
	protected JsonData str;

	private DChannelConfig channelInfo;
	public BuyGiftDelegate ()
	{}

	private Dictionary<string, string> payInfo;
	public void onClick(GameObject obj){
		
		// Only the first-charge controller subtype is stored in the shared variables; other
		// controllers skip this.
		if(uiRootCtrl is UIFirstChargeGiftShopItemControllercs)
		{
			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "buyDiamondUIRootCtrl", uiRootCtrl);
		}

		string ChannelId = string.Empty;
		if (FennoDexApplication.Instance.Variables.ContainsKey("ChannelId")){
			ChannelId = (String)FennoDexApplication.Instance.Variables["ChannelId"];
			
		}

		if (FennoDexApplication.Instance.Variables.ContainsKey("ChannelConfig")){
			channelInfo = FennoDexApplication.Instance.Variables["ChannelConfig"] as DChannelConfig;
			// A PayFlag of 0 shows an error and returns before any request is built.
			if(channelInfo != null && channelInfo.PayFlag == 0){
				UIManager.Instance.popErrorDlg("ui.confirm.error.charge function is not open");
				return;
			}
		}

		vipData = FennoDexApplication.Instance.Variables["DVip"] as DVip;
		str = FennoDexApplication.Instance.Config["string"] as JsonData;

		diamondItemInfo = uiRootCtrl.diamondSpec;
		string SdkSwitch = PlayerPrefs.GetString("EnableChannelSDK", "false");
		bool SdkSwitchValue = Boolean.Parse(SdkSwitch);
		Debug.LogWarning("request order id");
		RequestOrderID();
	}

	void RequestOrderID()
	{
		// For an item of type 2, a nonzero VipMonthCardDays blocks the purchase and returns before
		// a request is sent or the waiting indicator appears.
		if (uiRootCtrl.diamondSpec.Type == 2 && vipData.VipMonthCardDays !=0)
			
		{
			UIManager.Instance.popErrorDlg("ui.shop.diamond.nextcard");
			return;
		}
		DPlayerProfile player = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		string worldId = (String)FennoDexApplication.Instance.Variables["WorldId"];
		int Product_Count = 1;
		string Product_Name = JsonUtil.getString("ui.shop.gift.name."+ uiRootCtrl.giftShopSpec.Id);
		// With a productCount of 3, the name becomes the localized name followed by "X3", while
		// Product_Count below stays 1.
		if(uiRootCtrl.productCount > 1)
		{
			Product_Name = Product_Name +"X"+ uiRootCtrl.productCount;
		}

		string Coin_Name= JsonUtil.getString("ui.item.name.diamond");

		// Rebuilt on every request because Dictionary.Add throws on a duplicate key.
		payInfo = new Dictionary<string,string>();
		payInfo.Add("AccountId",(string)FennoDexApplication.Instance.Variables["AccountId"]);
		payInfo.Add("Channel_Id", (string)FennoDexApplication.Instance.Variables["ChannelId"]);
		payInfo.Add("Product_Id",uiRootCtrl.giftShopSpec.Id);
		payInfo.Add("Product_Name",Product_Name);
		payInfo.Add("Product_Price", (diamondItemInfo.Price/100).ToString());
		payInfo.Add("Product_Count", Product_Count.ToString());	
		payInfo.Add("Coin_Name", Coin_Name);
		payInfo.Add("Coin_Rate",  "10");
		payInfo.Add("Role_Id", player.Id_I);	
		payInfo.Add("Role_Name", player.NickName_K);
		payInfo.Add("Role_Grade", player.Level_K.ToString());
		payInfo.Add("Role_Balance", diamondItemInfo.Diamond.ToString());
		payInfo.Add("Server_Id", worldId);
		payInfo.Add("Server_Name", worldId);
		// A new GUID per request gives each order a distinct EXT value.
		string extension = Guid.NewGuid().ToString();
		
		payInfo.Add("EXT",extension);
		//currencyType
		payInfo.Add("currencyType", diamondItemInfo.CurrencySymbol);
		// Empty placeholders; confirmBuyDiamond later overwrites orderId with the server's value.
		payInfo.Add("payType",string.Empty);
		payInfo.Add("orderId",string.Empty);
		payInfo.Add("transactionReceipt",string.Empty);
		payInfo.Add ("signedData",string.Empty);
		payInfo.Add("signature",string.Empty);
		
		
		//send request	
		HttpRequest req = HttpRequest.createInstance (typeof(Msg.MVipOperation));
		// The response goes to confirmBuyDiamond, which reads the payInfo built above.
		req.HandleMessage =confirmBuyDiamond;
		Msg.MVipOperation mReq = req.RequestData as Msg.MVipOperation;
		mReq.OpType = Msg.MVipOperationConstants.GET_ORDERID;	
		mReq.OrderData = payInfo;
		
		HttpTransport.Instance.post (req);
		UIManager.waiting.show ();
	}
	
	void confirmBuyDiamond (IRequest req)
	{

		string currentSceneName = FennoDexApplication.Instance.Variables["current_scene"] as string;
		
		Msg.MVipOperation mReq = MessageUtil.getResponseData(req) as Msg.MVipOperation;
		payInfo["orderId"] = mReq.OrderId;
		string PayPluginId=string.Empty;
		// With no channel config cached, an empty plugin id is passed to the SDK.
		if(channelInfo != null){
			PayPluginId=channelInfo.PayPluginId;
		}
		NativeCaller.sdkPay(payInfo,PayPluginId);
		//report
		string productId = uiRootCtrl.giftShopSpec.Id;
		float productPrice = uiRootCtrl.productPrice;

		string productPriceUnit = uiRootCtrl.productPriceUnit;

		int currencyAmount = diamondItemInfo.Diamond;
		
		// Reads orderId from payInfo, so it must come after the order id is stored.
		GameDataStatistics.onChargeRequest(payInfo["orderId"], productId, productPrice, productPriceUnit, currencyAmount, payInfo["Channel_Id"]);
		
		K0Util.instance.checkMessageExtension(mReq);
	}
	
}
