/*
 * Handles clicks on a dining table in the player's own food city; clicks in a friend's home are
 * ignored. An unlocked, empty table opens the backpack to choose food. A locked table whose number
 * leaves remainder 1 when divided by 3 asks for confirmation and then buys it. A table whose
 * dining time has passed posts DINING_GETAWARD. Both response handlers refresh the table data and
 * rebuild the table items, and the award handler also merges the rewards into player data and
 * shows the award list saved at click time.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Delegate;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using com.model.bean.game.spec;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using System;

public class OpenTableDelegate : UIDelegate
{
		public Animator tableAni;
		/// <summary>
		/// Copied from the table's DiningAwardList when the click happens, so the response handler
		/// can show it after the table data is replaced.
		/// </summary>
		private List<String> awardList = new List<String> ();
		public int popUINumber = 1;
		/// <summary>
		/// Set on each click and read by the response handlers and by openFoodBag.
		/// </summary>
		private UITableItemController tableItemCtrl;
		/// <summary>
		/// The table number sent by buy; it is only set in the locked-table branch.
		/// </summary>
		private int tableNum;
		public GameObject tableItem;
	
		public void onClick (GameObject obj)
		{
			bool isFriendHome = (bool)FennoDexApplication.Instance.Variables ["isFriendHome"];
			if (isFriendHome) {
				return;
			}
			tableItemCtrl = tableItem.GetComponent<UITableItemController> ();
			if (tableItemCtrl.foodTableData.State == 1 && string.IsNullOrEmpty (tableItemCtrl.foodTableData.FoodItemId)) {
				openFoodBag ();
			} else if (tableItemCtrl.foodTableData.State == 0 && int.Parse (tableItemCtrl.name) % 3 == 1) {
				DFoodCity foodCity = FennoDexApplication.Instance.Variables ["DFoodCity"] as DFoodCity;
				IFoodBuilding needItem1;
				if (int.Parse (tableItemCtrl.name) == 1) {
					tableNum = 1;
					needItem1 = FennoDexApplication.getSpecItem<IFoodBuilding> ("building-1");
				} else if (int.Parse (tableItemCtrl.name) == 4) {
					tableNum = 4;
					needItem1 = FennoDexApplication.getSpecItem<IFoodBuilding> ("building-1");
				} else {
					tableNum = 7;
					needItem1 = FennoDexApplication.getSpecItem<IFoodBuilding> ("building-3");
				}
				// buy runs only if the confirm dialog is accepted; cancelling sends nothing.
				UIManager.Instance.popConfirmDlg ("ui.buy.equip.confirm", () => {
					buy ();
				}, null, "CommonConfirm-2");
			} else if (tableItemCtrl.foodTableData.DiningEndTime != 0 && FennoDexApplication.Instance.getGlobalTime () >= tableItemCtrl.foodTableData.DiningEndTime) {
				//直接领取 
				awardList = tableItemCtrl.foodTableData.DiningAwardList;
				HttpRequest httpRequest = HttpRequest.createInstance (typeof(MFoodCityOperation));
				httpRequest.HandleMessage = new RequestCallback (this.handleHttpMessageGetAward);
				MFoodCityOperation httpData = (httpRequest.RequestData as MFoodCityOperation); 

				httpData.OpType = MFoodCityOperationConstants.DINING_GETAWARD;
				// Unlike the stove index, the table Index is the table's name number itself, not
				// that number minus 1.
				httpData.Index=int.Parse(tableItemCtrl.name);
				HttpTransport.Instance.post (httpRequest);
				
				UIManager.waiting.show ();
			}
		}

		void buy ()
		{
			HttpRequest httpRequest = HttpRequest.createInstance (typeof(MFoodCityOperation));
			httpRequest.HandleMessage = new RequestCallback (this.handleHttpMessageBuy);
			MFoodCityOperation httpData = (httpRequest.RequestData as MFoodCityOperation); 

			httpData.OpType = MFoodCityOperationConstants.DINING_BUYTABLE;
			httpData.Index = tableNum;
			HttpTransport.Instance.post (httpRequest);
			UIManager.waiting.show ();
		}

		void handleHttpMessageBuy (IRequest req)
		{
			MFoodCityOperation httpData = MessageUtil.getResponseData (req) as MFoodCityOperation; 
			// The bought table is refreshed and the profile is updated for the purchase, and then
			// the table items are rebuilt.
			tableItemCtrl.foodCtrl.updateTableData (httpData.ResFoodTable, int.Parse (tableItemCtrl.name));
			K0Util.instance.updatePlayerData (httpData.PlayerProfile);
			K0Util.instance.checkMessageExtension (httpData);
		
			UIManager.waiting.hide ();
			tableItemCtrl.foodCtrl.createTableItem ();
		}

		void handleHttpMessageGetAward (IRequest req)
		{
			MFoodCityOperation httpData = MessageUtil.getResponseData (req) as MFoodCityOperation; 
			tableItemCtrl.foodCtrl.updateTableData (httpData.ResFoodTable, int.Parse (tableItemCtrl.name));
			tableItemCtrl.foodCtrl.createTableItem ();
			// Each award list is merged only when present; BagHeroList is stored under the
			// "HeroBagList" key.
			if (httpData.Award != null) {
				if (httpData.Award.PlayerProfile != null) {
					K0Util.instance.updatePlayerData (httpData.Award.PlayerProfile);
				}
				if (httpData.Award.EquipChipList != null) {
					K0Util.instance.updatePlayerDataList ("EquipChipList", httpData.Award.EquipChipList);
				}
				if (httpData.Award.EquipList != null) {
					K0Util.instance.updatePlayerDataList ("EquipList", httpData.Award.EquipList);
				}
				if (httpData.Award.GemList != null) {
					K0Util.instance.updatePlayerDataList ("GemList", httpData.Award.GemList);
				}
				if (httpData.Award.MedicaList != null) {
					K0Util.instance.updatePlayerDataList ("MedicaList", httpData.Award.MedicaList);
				}
				if (httpData.Award.PropList != null) {
					K0Util.instance.updatePlayerDataList ("PropList", httpData.Award.PropList);
				}
				if (httpData.Award.HeroChipList != null) {
					K0Util.instance.updatePlayerDataList ("HeroChipList", httpData.Award.HeroChipList);
				}
				if (httpData.Award.BagHeroList != null) {
					K0Util.instance.updatePlayerDataList ("HeroBagList", httpData.Award.BagHeroList);
				}
				if (httpData.Award.BagProfile != null) {
					K0Util.instance.updatePlayerData (httpData.Award.BagProfile);
				}
			}
			UIMainController.Instance.updateRes ();
			K0Util.instance.checkMessageExtension (httpData);
		
			UIManager.waiting.hide ();
			// Displays the list saved at click time, not anything read from the response.
			LuaUtil.collectAward (awardList.ToArray (), 1);
		}

		/// <summary>
		/// Pushes the backpack in food-selection mode onto the current scene's root, found as the
		/// scene name plus "Root" (for example "Home" gives "HomeRoot"). The table controller is
		/// passed along so the selected food goes to this table.
		/// </summary>
		public void openFoodBag ()
		{
			string zhendui = FennoDexApplication.Instance.Variables ["current_scene"] as string;
			GameObject parent = FennoDexApplication.Instance.Variables [zhendui + "Root"] as GameObject;
			GameEvent evt = LuaUtil.createGameEvent ("Game.PopUI");
			evt.Param.Add ("uiName", "UIBackpack");
			evt.Param.Add ("bundleName", "Global");
			Dictionary<String,object> param = new Dictionary<string, object> ();
			param.Add ("BagType", "selectfood");
			param.Add ("tableItemCtr", tableItemCtrl);
			evt.Param.Add ("param", param);
			EventManager.Instance.pushEvent (evt, parent);
		}
}
