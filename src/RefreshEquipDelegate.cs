/*
 * Handles the shop refresh button. If the player's diamonds cover the price shown in the shop
 * controller, it posts a REFRESH_EQUIP shop operation for the city and shows the waiting
 * indicator; otherwise it fires the Game.BuyField event. The response handler merges the returned
 * shop, profile and VIP data, refreshes the currency display, sets the controller's fefresh flag
 * and rebuilds the list that matches shopCtrl.type. Start must run before any click, because the
 * request uses the city cached there and the handler uses mainCtrl.
 */
using System;
using UnityEngine;

using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.UI;
using FennoDex.Util;


public class RefreshEquipDelegate : UIDelegate
{
	
	private DCity city;
	
	
	
	private UIMainController mainCtrl;
	public UIShopController shopCtrl;
	

	// Use this for initialization
	void Start () {
		
		city = FennoDexApplication.Instance.Variables["DCity"] as DCity;
		mainCtrl = UIMainController.Instance;
	}
	
	
	public void onClick (GameObject obj)
	{
		
		
		DCity curCity = FennoDexApplication.Instance.Variables["DCity"] as DCity;
		DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		
		// The price is parsed from the label text, so a non-numeric label throws here. A balance
		// equal to the price is allowed: 50 diamonds against a price of 50 gives 0, which passes.
		if (playerProfile.CurRes [DResource.DIAMOND_K] - int.Parse(shopCtrl.refreshPrice.text) >= 0 )
		{
		HttpRequest request = HttpRequest.createInstance 
			(typeof(com.message.thrift.city.MShopOperation));
		request.HandleMessage = this.handleMessage;
		
		com.message.thrift.city.MShopOperation msg = request.RequestData as com.message.thrift.city.MShopOperation;
		msg.OpType = MShopOperationConstants.REFRESH_EQUIP;
		// The city id comes from the field cached in Start.
		msg.CityId = city.Id_I;
		msg.ShopType = shopCtrl.type;
				
				
		
		HttpTransport.Instance.post (request);
		UIManager.waiting.show ();
		
		}else{
			
			GameEvent e = LuaUtil.createGameEvent("Game.BuyField");
			EventManager.Instance.pushEventAndExcute(e,shopCtrl.gameObject);
			
			
		}
		
		
	}
	
	
	private void handleMessage(IRequest req)
		{

		MShopOperation msg = MessageUtil.getResponseData (req) as MShopOperation;
		
		
		DCity updateCity = msg.ResCity;


			if (msg.ResShop != null)
			{
				K0Util.instance.updatePlayerData(msg.ResShop);

			}
		
			if (updateCity != null) {

			// This runs only when the response carries a city.
			mainCtrl.SetGoldAndDiamondAndFriend();
			
			}
			
			if (msg.ResPlayerProfile != null)
			{

				K0Util.instance.updatePlayerData (msg.ResPlayerProfile);
				mainCtrl.updateRes ();
					
			}
			if (msg.ResVip != null) {
				K0Util.instance.updatePlayerData (msg.ResVip);
				
			}
			
			
				shopCtrl.fefresh = true;
				
				// The branches are tested in order and the first match wins. 'normal', 'pvp',
				// 'kingdom', 'activity' and 'heroSoul' are substring tests, while 'guild' and
				// 'guildDiamond' must match exactly. A type that matches none of them skips the
				// rebuild but still reaches the extension check.
				if (shopCtrl.type.Contains ("normal"))
				{
					
				
			
				shopCtrl.initShopList ();
				
				} else if (shopCtrl.type.Contains ("pvp")) {
				
				
				
				shopCtrl.initPvpShopList ();
				
			} else if (shopCtrl.type.Equals ("guild")) 
				{
				
				
				shopCtrl.initGuildShopList ();
				
			} else if(shopCtrl.type.Equals("guildDiamond"))
				{
				
				
				shopCtrl.initGuildDiamondShopList ();
			}else if (shopCtrl.type.Contains ("kingdom"))
				{
				
				
				shopCtrl.initKingdomShopList ();
				
			} else if (shopCtrl.type.Contains ("activity"))
				{
				
				
				shopCtrl.initActivityShopList ();
			
				} else if (shopCtrl.type.Contains ("heroSoul"))
				{
								
				
				shopCtrl.initHeroSoulShopList ();
						
				}
				
				
				
				K0Util.instance.checkMessageExtension (msg);
			UIManager.waiting.hide ();
			
		
		}
			
	}
