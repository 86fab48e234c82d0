/*
 * Lists the first-charge gifts. init takes every IGiftShop spec with Type at most 1 and splits the
 * specs by whether DVip marks them purchased. It creates one item per gift, inserting unpurchased
 * gifts into giftDic before purchased ones. It then clears the New_Gift flag and hides the main
 * screen's first-charge icon.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;

using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIFirstChargeController : UIController {

	public Object awardItem;

	public Transform gridTrans;
	
	/// <summary>
	/// Kept so that refresh can call freshUI on each created item.
	/// </summary>
	private List<UIFirstChargeGiftShopItemControllercs> itemCtrlList = new List<UIFirstChargeGiftShopItemControllercs>();

	private Dictionary<string, object> giftDic1 = new Dictionary<string, object>();
	
	private Dictionary<string, object> giftDic2 = new Dictionary<string, object>();
	
	private Dictionary<string, object> giftDic = new Dictionary<string, object>();
	
	void Start() {
		initBackground();
	}
	
	public override void init(object param) {
		DVip dVipData = FennoDexApplication.Instance.Variables["DVip"] as DVip;
		Dictionary<string, object>.ValueCollection giftDesc = FennoDexApplication.getAllSpecItem<IGiftShop>();
		foreach (IGiftShop giftSpec in giftDesc) 
		{
			if (giftSpec.Type <= 1)
			{
				// A gift counts as purchased only when the mark map exists, contains its Id, and
				// holds a count of 1 or more.
				if (dVipData.PurchasedGiftsMark != null && dVipData.PurchasedGiftsMark.ContainsKey(giftSpec.Id) && dVipData.PurchasedGiftsMark[giftSpec.Id] >= 1) {
					giftDic1.Add(giftSpec.Id, giftSpec);
				} else {
					giftDic2.Add(giftSpec.Id, giftSpec);
				}
			}
		}

		Debug.Log(giftDic1.Count);
		Debug.Log(giftDic2.Count);
		// Dictionary.Add throws on a repeated key, so each gift Id must appear only once across
		// both groups.
		foreach (IGiftShop giftSpec in giftDic2.Values) {
			giftDic.Add(giftSpec.Id, giftSpec);
		}
		foreach (IGiftShop giftSpec in giftDic1.Values) {
			giftDic.Add(giftSpec.Id, giftSpec);
		}
		
		Dictionary<string, object>.ValueCollection dVipColl = giftDic.Values;
		foreach (IGiftShop giftSpec in dVipColl)
		{
			if (giftSpec.Type <= 1)
			{
				createItem(giftSpec);
			}
		}
		
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "New_Gift", false);
		UIMainController.Instance.firstChargeIcon.SetActive(false);
	}
	
	private void createItem(IGiftShop giftSpec) {
		GameObject go = Instantiate(awardItem) as GameObject;
		LuaUtil.initGameObject(go, gridTrans,null);
		UIFirstChargeGiftShopItemControllercs itemCtrl = go.GetComponent<UIFirstChargeGiftShopItemControllercs>();
		itemCtrl.setData(giftSpec);
		itemCtrlList.Add(itemCtrl);
	}
	
	public void refresh() {
		foreach (UIFirstChargeGiftShopItemControllercs itemCtrl in itemCtrlList) {
			itemCtrl.freshUI();
		}
	}
}
