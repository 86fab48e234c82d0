/*
 * Renders the first-charge gift card. The base setData resolves the price, then one background
 * variant is shown with localized description and tip labels. The gift Type decides which of two
 * grid and button pairs is used, and award icons go into that grid. freshUI then hides both
 * buttons and shows the back overlay once this gift's purchase count reaches the limit taken from
 * world settings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using com.model.thrift.game;
using com.model.thrift.@global;

public class UIFirstChargeGiftShopItemControllercs : UIGiftShopItemControllercs {

	public GameObject[] backG;
	
	public GameObject back;

	public UnityEngine.Object itemObj;
	
	public UnityEngine.Transform girdTrans1;
	
	public UnityEngine.Transform girdTrans2;
	
	public UILabel describeStr;
	
	public UILabel button1str;
	
	public UILabel button2str;
	
	public UIButton button1;
	
	public UIButton button2;

	public override void setData(IGiftShop  giftShopSpec)
	{
		
		base.setData (giftShopSpec);

		
		int backGroundType =  giftShopSpec.BackGround;

		describeStr.text = JsonUtil.getString ("ui.activity.name.newGift." + giftShopSpec.Id);

		// BackGround indexes backG directly; only the chosen variant is activated here, and the
		// others keep their current state.
		backG[backGroundType].SetActive (true);
		
		// Child 0 is skipped, and the label under "wenzi"+i gets tip key i, so wenzi2 shows
		// ui.activity.tip2.newGift.<Id>. Every wenzi child from 1 up to childCount-1 must exist,
		// because the FindChild result is used without a check.
		for(int i = 1; i < backG[backGroundType].transform.childCount; i++)
		{
			
			UILabel label = backG[backGroundType].transform.FindChild("wenzi" + i).GetComponent<UILabel>();
			
			label.text = JsonUtil.getString("ui.activity.tip" + i +".newGift." + giftShopSpec.Id);
		}

		Transform  girdTrans = null;

		// Type 0 uses the first grid and button; any other Type uses the second pair.
		if (giftShopSpec.Type == 0) {

			girdTrans = girdTrans1;

			button1.gameObject.SetActive(true);

			button2.gameObject.SetActive(false);

			// A positive price shows the unit plus the amount. A zero price, for example on a
			// fresh instance whose DiamondId was "null" so the base left the price unset, shows a
			// localized caption instead.
			if (productPrice > 0f) {
				button1str.text = this.productPriceUnit + productPrice.ToString ();
			} else {
				button1str.text = JsonUtil.getString("ui.activity.buttontip.newGift." + giftShopSpec.Id);
			}

		} else {

			girdTrans = girdTrans2;

			button2.gameObject.SetActive(true);
			
			button1.gameObject.SetActive(false);

			if (productPrice > 0f) {
				button2str.text = this.productPriceUnit + productPrice.ToString ();
			} else {
				button2str.text = JsonUtil.getString("ui.activity.buttontip.newGift." + giftShopSpec.Id);
			}

		}
		
		createAwardItem(girdTrans);

		freshUI ();
	}
	
	/// <summary>
	/// Icons are appended to the given grid, and children already in it are left in place.
	/// </summary>
	void createAwardItem(Transform girdTrans) 
	{
		for (int i = 0; i < giftShopSpec.Award.Length; i++) {
			
			if(giftShopSpec.Award[i].Equals("null") || string.IsNullOrEmpty(giftShopSpec.Award[i])){
				
				continue;
				
			}

			GameObject gameObjec = Instantiate(itemObj) as GameObject;

			LuaUtil.initGameObject(gameObjec, girdTrans, null);

			UIAwardItemController itemController = gameObjec.GetComponent<UIAwardItemController>();
			
			Dictionary<string, object> param = new Dictionary<string, object>();
			
			param.Add("itemName", giftShopSpec.Award[i]);
			
			itemController.InitItem(param);
			
			itemController.inintWenzi();
		}
		
	}
	
	public void freshUI()
	{

		DVip dVip = FennoDexApplication.Instance.Variables ["DVip"] as DVip;

		DWorld dWorld = FennoDexApplication.Instance.Variables ["world"] as DWorld;

		int num = 0;

		// The purchase limit defaults to 1 and is replaced by ControlUI[4] when the world's list
		// has at least five entries.
		int controlUI = 1;

		if ((dWorld.ControlUI != null) && (dWorld.ControlUI.Count >= 5)) {
			
			controlUI = dWorld.ControlUI[4];

		}

		// num is the recorded purchase count for this gift Id, or 0 when there is no mark or the
		// count is below 1. With a limit of 1 and one purchase, both buttons are hidden and back
		// is shown.
		if (dVip.PurchasedGiftsMark != null && dVip.PurchasedGiftsMark.ContainsKey(giftShopSpec.Id)) {

			if(dVip.PurchasedGiftsMark[giftShopSpec.Id] >= 1){

				num = dVip.PurchasedGiftsMark[giftShopSpec.Id];

			}else{
				
				num = 0;
			}

		} else {

			num = 0;
		}

		if (num >= controlUI) {

			back.SetActive(true);

			button1.gameObject.SetActive(false);

			button2.gameObject.SetActive(false);
		} else {

			back.SetActive(false);

		}
	}

	void Start () {
	

	}

	void OnDestroy()
	{

	}

}
