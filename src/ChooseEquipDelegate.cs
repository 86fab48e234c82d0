/*
 * Runs the shop summon draw. A click compares the displayed price with a balance, posts a summon
 * request and locks the shop buttons. The reply stores whichever items came back and chooses the
 * award to show. Update then plays a roulette highlight over numbered slots that slows down and
 * settles on slot shankNum+1. At the end it unlocks the shop and opens the award detail. canClick,
 * canShank and canRandom carry the state between these steps.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.UI;
using FennoDex.Event;

public class ChooseEquipDelegate :UIDelegate
{
	public UIShopController shopCtrl;
	private UIMainController mainCtrl;

	private Transform randomButton;
	private Transform shankKuang;

	/// <summary>
	/// canClick is false from the reply until the roulette ends. While it is false, clicks are
	/// ignored and Update animates.
	/// </summary>
	private bool canClick;
	/// <summary>
	/// When true, the next tick picks a slot to light. When false, a lit frame is waiting to be
	/// turned off.
	/// </summary>
	private bool canRandom;
	private bool canShank;
	private bool canStop;

	private float timer;
	private float shankTimer;
	private float destroyShankTimer;
	/// <summary>
	/// Seconds a highlight stays lit. It starts at 0.1 and is recomputed as (timer/maxTimer)^2 as
	/// the run proceeds.
	/// </summary>
	private float shankRate;
	private float maxTimer;
	private float timeDivisor;

	private int randomNum;
	private int preNum;

	private DEquip equip;
	private string awardId;
	private DShop shop;

	/// <summary>
	/// Copied from the reply's Num. The result highlight is on the child named shankNum+1.
	/// </summary>
	private int shankNum;
	private int awardNum;

	bool haveAward ;

	private DCity city;

	private void Start()
	{
		city=FennoDexApplication.Instance.Variables["DCity"] as DCity;
		mainCtrl = UIMainController.Instance;
		randomButton = null;
		timer = 0f;
		shankTimer = 0f;
		destroyShankTimer = 0f;
		shankRate = 0.1f;
		randomNum = 0;
		preNum = 0;
		maxTimer = 5f;
		// timeDivisor is 0.2 with maxTimer 5, scaling elapsed time to 0..1 for the slowdown curve.
		timeDivisor = 1f / maxTimer;

		canClick = true;
		canRandom = true;
		canShank = true;
		canStop = false;

	}

	/// <summary>
	/// 所有抽卡类型的抽卡操作按钮
	/// </summary>
	/// <param name="obj">Object.</param>
	public void onClick(GameObject obj)
	{
		if(canClick)
		{
			DCity currentCity =FennoDexApplication.Instance.Variables ["DCity"] as DCity;
			DPlayerProfile dPlayerProfile =FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
			string diamondPrice = shopCtrl.diamondPrice.text;
			// Diamond draws compare the shop's displayed balance and price text, while gold draws
			// compare CurRes[0]. The button name picks the branch, and int.Parse throws on
			// non-numeric text.
			if(int.Parse(shopCtrl.cornNum.text) - int.Parse(diamondPrice) >= 0 && obj.name.Equals("choujiang-1"))
			{
				HttpRequest request =HttpRequest.createInstance(typeof(MShopOperation));
				request.HandleMessage=handleMessage;
				MShopOperation data = request.RequestData as MShopOperation;
				data.OpType=MShopOperationConstants.SUMMON_EQUIP;
				data.CityId = city.Id_I;
				data.ShopType = shopCtrl.type;
				// normal and activity both summon with diamond. pvp, guild, kingdom and heroSoul
				// pass their own name. Any other shop type leaves SummonType unset.
				if (shopCtrl.type == "normal") {
					data.SummonType = "diamond";
				} else if (shopCtrl.type == "pvp") {
					data.SummonType = "pvp";
				} else if (shopCtrl.type == "guild") {
					data.SummonType = "guild";
				} else if (shopCtrl.type == "kingdom") {
					data.SummonType = "kingdom";
				}else if (shopCtrl.type == "activity") {
					data.SummonType = "diamond";
				}else if (shopCtrl.type == "heroSoul") {
					data.SummonType = "heroSoul";
				}
				HttpTransport.Instance.post(request);
				UIManager.waiting.show();
				shopCtrl.summonGoldButton.isEnabled = false;
				shopCtrl.summonDiamondButton.isEnabled = false;
				shopCtrl.refreshButton.isEnabled = false;
				canShank = true;
				// awardId is null only before the first reply. From the second draw on, the frame
				// left lit on the previous result slot is switched off.
				if (awardId != null) {
					shank (false);
				}
			}
			else if(dPlayerProfile.CurRes[0] - int.Parse(shopCtrl.goldPrice.text) >= 0 && obj.name.Equals("choujiang-2"))
			{
				HttpRequest request =HttpRequest.createInstance(typeof(MShopOperation));
				request.HandleMessage=handleMessage;
				MShopOperation data = request.RequestData as MShopOperation;
				data.OpType=MShopOperationConstants.SUMMON_EQUIP;
				data.CityId = city.Id_I;
				data.ShopType = shopCtrl.type;
				data.SummonType = "gold";
				HttpTransport.Instance.post(request);
				UIManager.waiting.show();
				shopCtrl.summonGoldButton.isEnabled = false;
				shopCtrl.summonDiamondButton.isEnabled = false;
				shopCtrl.refreshButton.isEnabled = false;
				canShank = true;
				if (awardId != null) {
					shank (false);
				}
			}else 
			{
				// Failing both checks, including a click on any other button, opens the buy flow
				// instead of sending a request.
				GameEvent GE = LuaUtil.createGameEvent ("Game.BuyField");
				EventManager.Instance.pushEventAndExcute (GE, shopCtrl.gameObject);
				canClick = true;
			}
		}
	}
	private void handleMessage(IRequest req)
	{

		MShopOperation response=MessageUtil.getResponseData(req) as MShopOperation;
		equip = response.ResEquip;
		DMedica medica = response.ReMedica;
		DProp prop = response.ResProp;
		DGem gem = response.ResGem;
		DChip heroChip = response.ResHeroChip;//碎片
		DChip equipChip = response.ResEquipChip;
		DBag bag = response.ResBag;
		DCity city = response.ResCity;
		shankNum = response.Num;
		shop = response.ResShop;
		// Later checks overwrite earlier ones, so with several items the shown award is the last
		// non-null of equip, equip chip, hero chip, prop, gem and medica. Hero chips get a "c-"
		// prefix.
		awardId = string.Empty;
		haveAward = false;
		if(equip!=null && bag!=null && city!=null)
		{
			List<DEquip> equipList = FennoDexApplication.Instance.Variables ["EquipList"] as List<DEquip>;
			// haveAward marks an equip whose RefId is already in EquipList. That equip is not
			// added, and openDetail shows a duplicate message instead of the detail.
			for ( int i = 0 ; i < equipList.Count; i++ ) {
				if (equipList[i].RefId == equip.RefId) {
					haveAward = true;
					break;
				}
			}
			if (!haveAward) {
				K0Util.instance.updatePlayerData("EquipList",equip);
			}
			K0Util.instance.updatePlayerData(bag);
			mainCtrl.SetGoldAndDiamondAndFriend();
			awardId = equip.RefId;
		}
		if(equipChip!=null){
			K0Util.instance.updatePlayerData("EquipChipList",equipChip);
			awardId = equipChip.RefId;
		}
		if(heroChip!=null){
			K0Util.instance.updatePlayerData("HeroChipList",heroChip);
			awardId = "c-" + heroChip.RefId;
		}
		if(prop!=null){
			K0Util.instance.updatePlayerData("PropList",prop);
			awardId = prop.RefId;
		}
		if (gem != null ) {
			K0Util.instance.updatePlayerData("GemList",gem);
			awardId = gem.RefId;
		}
		if (medica != null) {
			K0Util.instance.updatePlayerData("MedicaList",medica);
			awardId = medica.RefId;
		}
		if(response.ResPlayerProfile!=null)
		{
			K0Util.instance.updatePlayerData(response.ResPlayerProfile);
			mainCtrl.updateRes();
		}

		if(bag!=null && city!=null)
		{
			K0Util.instance.updatePlayerData(bag);
			mainCtrl.SetGoldAndDiamondAndFriend();
		}

		if (shop == null) {
			awardId = "null";
		}

		awardNum = response.AwardNum;

		shopCtrl.refreshShop(shopCtrl.type);
		K0Util.instance.checkMessageExtension (response);
		UIManager.waiting.hide();
		// Setting canClick false starts the roulette in Update, because onClick already set
		// canShank.
		canClick = false;
		shopCtrl.mask.SetActive (true);
	}

	void Update()
	{
		if(!canClick && canShank)
		{
			shankTimer += Time.deltaTime;
			if(shankTimer > shankRate)
			{
				if(canRandom)
				{
					// Range with int bounds excludes 12, giving slots 1 to 11. A repeat of the
					// previous number lights nothing and retries on the next tick.
					randomNum = UnityEngine.Random.Range(1,12);
					// In the final shankRate seconds of the 5-second run, the result slot is lit
					// instead of a random one.
					if(timer > maxTimer - shankRate)
					{
						shank (true);
					}
					else if(preNum != randomNum)
					{
						preNum = randomNum;
						shankKuang = shopCtrl.itemTrans.FindChild(randomNum.ToString()).GetChild(0).FindChild("UIShopKuang1");
						shankKuang.gameObject.SetActive(true);
						canRandom = false;
					}
				}
				else
				{
					destroyShankTimer += Time.deltaTime;
					// The 0.02 margin lets early ticks, where shankRate is under 0.02, clear the
					// frame on the next frame.
					if(destroyShankTimer > shankRate - 0.02f)
					{
						// Once timer passes maxTimer, the run ends. Buttons and mask are restored,
						// shankRate returns to 0.1, and the result detail opens.
						if(timer > maxTimer)
						{
							timer = 0;
							canClick = true;
							canStop = false;
							shopCtrl.summonGoldButton.isEnabled = true;
							shopCtrl.summonDiamondButton.isEnabled = true;
							shopCtrl.refreshButton.isEnabled = true;
							canShank = false;
							shankRate = 0.1f;
							shopCtrl.mask.SetActive (false);
							openDetail ();
						}
						else
						{
							shankKuang.gameObject.SetActive(false);
							canRandom = true;
							canStop = true;
							destroyShankTimer = 0;
							// Slowdown example: at timer 2.5 the rate is (0.2*2.5)^2=0.25 seconds,
							// and at 4.5 it is 0.81. shankTimer is set to the rate, so the next
							// tick fires on the following frame and the visible pause comes from
							// destroyShankTimer.
							shankRate = Mathf.Pow(timeDivisor * timer,2);
							shankTimer = shankRate;
						}
					}
				}
			}
			timer += Time.deltaTime;
		}
	}

	public void shank(bool s)
	{
		// With s true, the result slot is lit and random picks stop. With s false, only that
		// slot's frame is hidden.
		shankKuang = shopCtrl.itemTrans.FindChild((shankNum+1).ToString()).GetChild(0).FindChild("UIShopKuang1");
		if (s) {
			shankKuang.gameObject.SetActive (true);
			canRandom = false;
		} else {
			shankKuang.gameObject.SetActive (false);
		}
	}

	public void openDetail()
	{
		// Nothing opens if the reply had no shop data or no award. The award count is stored as
		// selectShopItemNum before the detail opens.
		if (shop != null && awardId != string.Empty) {
			if (haveAward) {
				UIManager.Instance.popErrorDlg ("ui.King.buySame");
				return;
			}
			K0Util.instance.updatePlayerData (shop);
			string current_scene=FennoDexApplication.Instance.Variables["current_scene"] as string;
			GameObject uiRoot = FennoDexApplication.Instance.Variables [current_scene+"Root"] as GameObject;
			LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "selectShopItemNum", awardNum);
			LuaUtil.openShopDetail (awardId, uiRoot, "choose");
		}
	}
}
