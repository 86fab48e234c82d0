/*
 * Shows one gem's icon, name, count, first sale price and description, and chooses the action
 * button from the "reason" passed with the spec in transData. "choose" shows a selected quantity
 * with only the confirm button. "buy" shows the shop item's quantity and a buy button, disabled
 * when the player can't afford it; anything else shows the slot button. slotGem sends a bag slot
 * request for the owned gem found by Detail, and handleMessage writes the result to the shared
 * GemList, closes the view and hides the waiting overlay.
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

public class UIGemDetailController : UIController {
	public UISprite gemIcon;
	public UILabel gemName;
	public UILabel gemNum;
	public UILabel gemPrice;
	public UILabel gemDetailInfo;
	public GameObject buy;
	public GameObject lvUp;
	public GameObject slot;
	public GameObject sure;
	public Dictionary<string,object> temp = new Dictionary<string, object>();

	public IGem gemSpec{get;set;}
	/// <summary>
	/// First owned gem with this spec id, set by Detail; null when none is held.
	/// </summary>
	public DGem gemData{get;set;}

	void Start () {
		initBackground ();
		temp = transData as Dictionary<string, object>;
		gemSpec = temp ["spec"] as IGem;
		Detail (gemSpec);
	}

	public void close(){
		UIManager.Instance.popUI (1, true);
	}

	public void Detail(IGem gemSpec){
		JsonData jsStr = FennoDexApplication.Instance.Config ["string"] as JsonData;
		IGem thisGem = FennoDexApplication.getSpecItem<IGem> (gemSpec.Id);
		List<DGem> gemList = FennoDexApplication.Instance.Variables ["GemList"] as List<DGem>;
		foreach(DGem gem in gemList){
			if (gem.RefId == gemSpec.Id) {
				gemData = gem;
				break;
			}
		}
		gemIcon.spriteName = thisGem.Icon;
		gemName.text = JsonUtil.getString ("ui.gem.name." + thisGem.Id);
		// With no owned gem the count shows 1; the "choose" and "buy" branches overwrite it.
		if(gemData == null){
			gemNum.text = "1";
		}else{
			gemNum.text = gemData.GemNum.ToString ();
		}


		gemPrice.text = thisGem.SalePrice[0].ToString();
		gemDetailInfo.text = JsonUtil.getString ("ui.gem.description." + thisGem.Id);

		// transData must carry a "reason" entry along with "spec".
		string reason = temp ["reason"] as string;
		if (reason.Equals ("choose")) {
			int choosenNum = (int)FennoDexApplication.Instance.Variables ["selectShopItemNum"];
			gemNum.text = choosenNum.ToString ();

			buy.SetActive (false);
			lvUp.SetActive (false);
			slot.SetActive (false);
			sure.SetActive(true);
		} else if (reason.Equals ("buy")) {
			DPlayerProfile player = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;

			string selectShopItem = FennoDexApplication.Instance.Variables ["selectShopItem"] as string;
			string shopType = FennoDexApplication.Instance.Variables ["shopType"] as string;

			if (shopType.Equals ("normal")) {

				IShop targetItem = FennoDexApplication.getSpecItem<IShop> (selectShopItem);
				gemNum.text = targetItem.PropNum.ToString ();
				// The normal shop compares CurRes[0] against the draw price scaled by the VIP
				// discount and rounded down; for example, a price of 100 at a discount of 0.8
				// needs 80, so a balance of 79 disables the button.
				if (player.CurRes [0] < Mathf.FloorToInt(targetItem.DrawPrice * VipPrivilegeManager.instance.getVipGoldShopDiscount ())) {
					buy.GetComponent<UIButton> ().isEnabled = false;
				}
			} else if (shopType.Equals ("pvp")) {

				IPvpShop targetItem = FennoDexApplication.getSpecItem<IPvpShop> (selectShopItem);
				gemNum.text = targetItem.PropNum.ToString ();
				// The other shops compare their own balance with the undiscounted price, and the
				// activity shop uses CurRes[1]. An unknown shop type keeps the earlier count and
				// leaves buy enabled.
				if (player.PvpRes < targetItem.DrawPrice) {
					buy.GetComponent<UIButton> ().isEnabled = false;
				}
			
			}else if (shopType.Equals ("guild")) {
				
				IGuildShop targetItem = FennoDexApplication.getSpecItem<IGuildShop> (selectShopItem);
				gemNum.text = targetItem.PropNum.ToString ();
				if (player.GuildRes < targetItem.DrawPrice) {
					buy.GetComponent<UIButton> ().isEnabled = false;
				}
			}else if (shopType.Equals ("kingdom")) {
				
				IKingdomShop targetItem = FennoDexApplication.getSpecItem<IKingdomShop> (selectShopItem);
				gemNum.text = targetItem.PropNum.ToString ();
				if (player.KingdomRes < targetItem.DrawPrice) {
					buy.GetComponent<UIButton> ().isEnabled = false;
				}
			}
			else if (shopType.Equals ("activity")) {
				
				IActivityShop targetItem = FennoDexApplication.getSpecItem<IActivityShop> (selectShopItem);
				gemNum.text = targetItem.PropNum.ToString ();
				if (player.CurRes [1] < targetItem.DrawPrice) {
					buy.GetComponent<UIButton> ().isEnabled = false;
				}
			}
			else if (shopType.Equals ("heroSoul")) {
				
				IHeroSoulShop targetItem = FennoDexApplication.getSpecItem<IHeroSoulShop> (selectShopItem);
				gemNum.text = targetItem.PropNum.ToString ();
				if (player.HeroRes < targetItem.DrawPrice) {
					buy.GetComponent<UIButton> ().isEnabled = false;
				}
			}
			// The buy button is shown even when it was disabled above; it stays visible but can't
			// be pressed.
			buy.SetActive (true);
			lvUp.SetActive (false);
			slot.SetActive(false);
			sure.SetActive(false);
		}else{
			buy.SetActive (false);
			lvUp.SetActive (false);
			slot.SetActive (true);
			sure.SetActive(false);
		}
	}

	public void confirm(){
		UIManager.Instance.popUI (1, true);
	}

	/// <summary>
	/// gemData must be non-null, so this works only for a gem the player owns. The request sends
	/// both the spec id and the owned entry's Id_I.
	/// </summary>
	public void slotGem(){
		DBag bag = FennoDexApplication.Instance.Variables ["DBag"] as DBag;
		HttpRequest req = HttpRequest.createInstance (typeof(com.message.thrift.city.MBagOperation));
		req.HandleMessage = handleMessage;
		com.message.thrift.city.MBagOperation reqData = req.RequestData as com.message.thrift.city.MBagOperation;
		reqData.OpType = com.message.thrift.city.MBagOperationConstants.SLOT;
		reqData.BagId = bag.Id_I;
		reqData.BagRefId = gemData.RefId;
		reqData.SlotAwardId = gemData.Id_I;
		
		HttpTransport.Instance.post (req);
		UIManager.waiting.show ();
	}
	void handleMessage(IRequest req){
		com.message.thrift.city.MBagOperation reqData = MessageUtil.getResponseData (req) as com.message.thrift.city.MBagOperation;
		DGem responseGem = reqData.Gem;
		// A returned gem replaces the local entry; a null gem means the stack is gone, so the
		// stored entry is removed from GemList.
		if (responseGem != null) {
			K0Util.instance.updatePlayerData ("GemList",responseGem);
		} else {
			K0Util.instance.removePlayerData ("GemList",gemData);
		}
		UIManager.Instance.popUI (1, true);

		K0Util.instance.checkMessageExtension (reqData);
		UIManager.waiting.hide ();
	}
}
