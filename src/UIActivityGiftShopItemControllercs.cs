/*
 * Renders one luxury-gift card in the activity panel. The base setData resolves the price, and
 * this subclass then shows one background variant and fills the description and tip labels from
 * keys built on the gift Id. It also rebuilds the award icons and shows task progress. setTask
 * must run before setData, because setData reads taskSpec and task to fill the progress label and
 * decide whether to hide the button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.UI;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Util;
using LitJson;
using com.model.thrift.game;

public class UIActivityGiftShopItemControllercs : UIGiftShopItemControllercs {
	
	public UnityEngine.Object itemObj;

	public Transform girdTrans;
	
	public UILabel describeStr;
	
	public UILabel priceStr;
	
	public UILabel buttonStr;
	
	public UILabel progress;
	
	public UIButton button;

	public GameObject[] back;

	public ITask taskSpec;

	public DTask task;

	public UIActivityController uiRootCtrl{ get; set; }

	/// <summary>
	/// Stores the task spec, the task state and the owning activity controller; setData
	/// dereferences the first two.
	/// </summary>
	public void setTask(ITask taskSpec, DTask task, UIActivityController uiRootCtrl)
	{

		this.taskSpec = taskSpec;
		
		this.task = task;
		
		this.uiRootCtrl = uiRootCtrl;
	}
	

	public override void setData(IGiftShop  giftShopSpec)
	{
		base.setData (giftShopSpec);

		for (int i = 0; i < back.Length; i++) {
			back[i].SetActive(false);
		}

		// BackGround is used directly as an index into back, so it must lie within
		// 0..back.Length-1; every variant was hidden just above, so only this one stays visible.
		back [giftShopSpec.BackGround].SetActive (true);

		describeStr.text = JsonUtil.getString ("ui.activity.name.luxuryGift." + giftShopSpec.Id);

		priceStr.text = JsonUtil.getString ("ui.activity.tip1.luxuryGift." + giftShopSpec.Id);

		// Child 0 is skipped, and children named "tiao"+i that are absent are passed over. The
		// label under "tiao"+i gets the tip key numbered i+1, so tiao2 shows
		// ui.activity.tip3.luxuryGift.<Id>.
		for(int i = 1; i < back[giftShopSpec.BackGround].transform.childCount; i++)
		{
			Transform curTrans = back[giftShopSpec.BackGround].transform.FindChild("tiao" + i);

			if(curTrans == null)
			{
				continue;
			}

			UILabel curLabel = curTrans.GetChild(0).GetComponent<UILabel>();

			curLabel.text = JsonUtil.getString ("ui.activity.tip" + (i + 1).ToString() + ".luxuryGift." + giftShopSpec.Id);
		}

		// Price and unit come from base.setData; a unit of "$" and a price of 4.99 give "$4.99".
		buttonStr.text = productPriceUnit + productPrice.ToString ();
		
		createAwardItem();


		// Both strings are parsed as integers. Once Progress reaches MaxProgress (for example 10
		// of 10, or 12 of 10), the label is capped at "10/10" and the buy button is hidden.
		if( Int32.Parse( this.taskSpec.MaxProgress)  > Int32.Parse (task.Progress)){
			
			progress.text = task.Progress + "/" + taskSpec.MaxProgress;
			
		}else{
			
			progress.text = taskSpec.MaxProgress + "/" + taskSpec.MaxProgress;
			
			button.gameObject.SetActive (false);
			
		}
	}


	void createAwardItem() 
	{

		// DestroyImmediate removes each child at once, so childCount falls on every pass. A
		// deferred Destroy would keep childCount unchanged within this frame.
		while(girdTrans.childCount > 0)                
		{
			
			DestroyImmediate(girdTrans.GetChild(0).gameObject);
			
		}

		girdTrans.GetComponent<UIGrid> ().enabled = true;
		
		girdTrans.GetComponent<UIGrid> ().Reposition ();

		
		for (int i = 0; i < giftShopSpec.Award.Length; i++) {
			
			// Award entries that are the literal "null" or are empty produce no icon.
			if(giftShopSpec.Award[i].Equals("null") || string.IsNullOrEmpty(giftShopSpec.Award[i])){			
				continue;	
			}

			GameObject gameObjec;

			
			// A grid child whose name equals the award string is reused. Otherwise a new item is
			// instantiated from itemObj and passed to LuaUtil.initGameObject with the grid and
			// that string.
			if(girdTrans.FindChild(giftShopSpec.Award[i]) == null)
			{

				gameObjec = Instantiate(itemObj) as GameObject;

				LuaUtil.initGameObject(gameObjec, girdTrans, giftShopSpec.Award[i]);
			}
			else
			{

				gameObjec = girdTrans.FindChild(giftShopSpec.Award[i]).gameObject;

			}

			UIAwardItemController itemController = gameObjec.GetComponent<UIAwardItemController>();
			
			Dictionary<string, object> param = new Dictionary<string, object>();
			
			param.Add("itemName", giftShopSpec.Award[i]);
			
			itemController.InitItem(param);

			itemController.inintWenzi();
		}
		
	}
	
	void Start () {


	}

	void OnDestroy()
	{

	}
	
}
