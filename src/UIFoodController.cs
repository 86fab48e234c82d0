/*
 * Drives the food city screen, with a kitchen view of six stove slots and a restaurant view of
 * nine table slots. init reads the isFriendHome flag and the button type. kitchenMethod or
 * restaurantMethod then posts a food city info request, and the matching handler stores the
 * returned stove and table lists plus the food stove and friend stove, updates hero data, hides
 * the waiting indicator and builds the slots. Slot i is matched to the server entry whose Id_I
 * equals the food city's id at index i, not by list position. The update methods patch the cached
 * lists, and OnEnable refreshes the existing stove controllers and redraws the tables.
 */
using UnityEngine;
using System.Collections.Generic;
using com.model.bean.game.spec;
using LitJson;

using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;

using com.message.thrift.city;
using com.model.thrift.game;

public class UIFoodController : UIController
{
		public GameObject kitchen;
		public GameObject restaurant;
		public GameObject stove;
		public Transform sGrid;
		public Transform[] stoveGrid;
		public GameObject table;
		public Transform tGrid;
		public Transform[] tableGrid;
		public UIToggle toggle1;
		public UIToggle toggle2;
		public UILabel mealTime;
		public Transform cameraTrans;
		public Transform foodEffectGrid;

		/// <summary>
		/// Server lists from the last response; each handler replaces them whole, and
		/// updateStoveData and updateTableData swap single entries by Id_I.
		/// </summary>
		private List<DFoodStove> stoveList = new List<DFoodStove> ();
		private List<DFoodTable> tableList = new List<DFoodTable> ();

		/// <summary>
		/// Filled only when a stove grid slot is empty. On the first build every slot is empty, so
		/// index i holds the controller for stoveGrid[i]; updateF and updateFriendStoveData index
		/// it on that basis.
		/// </summary>
		private List<UIStoveController> stoveLCtrlist = new List<UIStoveController> ();
		private List<UITableItemController> tableCtrlist = new List<UITableItemController> ();

		private int t;

		private Animator stoveAni;
		private Animator tableAni;
		private TextMesh time;
		private bool isTrue;
		private UITableItemController tableCtrl;
		public GameObject food;
		public Transform foodGrid;

		public GameObject collectFriendFood;

		/// <summary>
		/// Set from the init parameter; it decides which view init opens.
		/// </summary>
		public FoodButtonType foodBtnType {
				get;
				private set;
		}

		private GameObject foodObj;

		/// <summary>
		/// Returns the pair's integer value, so it can serve as the key function when ordering
		/// string-to-int pairs by value.
		/// </summary>
		public int keySelector (KeyValuePair<string,int> entry)
		{
				return entry.Value;
		}
	
		/// <summary>
		/// Stove and friend-stove pair from the last response, shown in the extra stove slot apart
		/// from stoveList.
		/// </summary>
		private DFoodStove ffoodStove;
		private DFriendStove ffriendStove;
	
		private DFoodStove friendStove;

		public override void init (object param)
		{
				
	
				// Variables must hold a bool under isFriendHome or this cast throws. On a friend's
				// home, toggle1 and collectFriendFood are hidden.
				bool  friend = (bool)FennoDexApplication.Instance.Variables ["isFriendHome"];
				if (friend) {
						toggle1.gameObject.SetActive (false);
						collectFriendFood.SetActive (false);
			
				} else {
						toggle1.gameObject.SetActive (true);
						collectFriendFood.SetActive (true);
			
				}

				// param must be a boxed int. Values other than the two handled types fall to
				// default, and nothing is loaded.
				foodBtnType = (FoodButtonType)(int)param;
				transData = param;
				switch (foodBtnType) {
				case FoodButtonType.BT_ENTER_RESTAURANT:
						restaurantMethod ();
						break;

				case FoodButtonType.BT_ENTER_KITCHEN:
						kitchenMethod ();
						break;

				default:
						break;
				}
		}

		private void handleHttpMessageKitchen (IRequest req)
		{
			
				MFoodCityOperation responeseMessage = MessageUtil.getResponseData (req) as MFoodCityOperation;
		
				stoveList = responeseMessage.ResStoveList;
				tableList = responeseMessage.ResTableList;
		
				ffoodStove = responeseMessage.ResFoodStove;
				ffriendStove = responeseMessage.ResFriendStove; 

				// Heroes with no HomeId are removed from HeroList and added to HeroBagList; heroes
				// with a HomeId are updated in HeroList. Null entries are skipped.
				if (responeseMessage.ResHeroList != null && responeseMessage.ResHeroList.Count > 0) {
						foreach (DHero hero in responeseMessage.ResHeroList) {
								if (hero != null) {
										if (string.IsNullOrEmpty (hero.HomeId)) {
												K0Util.instance.removePlayerData ("HeroList", hero);
												K0Util.instance.updatePlayerData ("HeroBagList", hero);
										} else {
												K0Util.instance.updatePlayerData ("HeroList", hero);
										}
								}
						}
				}

				K0Util.instance.updatePlayerData (responeseMessage.ResFoodCity);
				K0Util.instance.checkMessageExtension (responeseMessage);
		
				UIManager.waiting.hide ();
				// Runs only after the lists and the friend stove are stored, because
				// createStoveItem reads all of them.
				createStoveItem ();
		}

		/// <summary>
		/// Handles the friend's kitchen. tableList is left unchanged here, since only stoves are
		/// shown.
		/// </summary>
		private void handleHttpMessageFriendKitchen (IRequest req)
		{
				MFoodCityOperation responeseMessage = MessageUtil.getResponseData (req) as MFoodCityOperation;
		
				stoveList = responeseMessage.ResStoveList;
				ffoodStove = responeseMessage.ResFoodStove;
		
				ffriendStove = responeseMessage.ResFriendStove;
		
				if (responeseMessage.ResHeroList != null && responeseMessage.ResHeroList.Count > 0) {
						foreach (DHero hero in responeseMessage.ResHeroList) {
								if (hero != null) {
										if (string.IsNullOrEmpty (hero.HomeId)) {
												K0Util.instance.removePlayerData ("HeroList", hero);
												K0Util.instance.updatePlayerData ("HeroBagList", hero);
										} else {
												K0Util.instance.updatePlayerData ("HeroList", hero);
										}
								}
						}
				}
		
				K0Util.instance.updatePlayerData (responeseMessage.ResFoodCity);
				K0Util.instance.checkMessageExtension (responeseMessage);
				
				UIManager.waiting.hide ();
				createStoveItem ();
		}

		/// <summary>
		/// Unlike the kitchen handlers, this one does not push ResFoodCity into player data.
		/// createTableItem reads the city from Variables["DFoodCity"] as it already stands.
		/// </summary>
		private void handleHttpMessageRestaurant (IRequest req)
		{
				MFoodCityOperation responeseMessage = MessageUtil.getResponseData (req) as MFoodCityOperation;
		
				stoveList = responeseMessage.ResStoveList;
				tableList = responeseMessage.ResTableList;

				ffoodStove = responeseMessage.ResFoodStove;
				ffriendStove = responeseMessage.ResFriendStove;
		
				if (responeseMessage.ResHeroList != null && responeseMessage.ResHeroList.Count > 0) {
						foreach (DHero hero in responeseMessage.ResHeroList) {
								if (hero != null) {
										if (string.IsNullOrEmpty (hero.HomeId)) {
												K0Util.instance.removePlayerData ("HeroList", hero);
												K0Util.instance.updatePlayerData ("HeroBagList", hero);
										} else {
												K0Util.instance.updatePlayerData ("HeroList", hero);
										}
								}
						}
				}
		
				K0Util.instance.checkMessageExtension (responeseMessage);
		
				UIManager.waiting.hide ();
				createTableItem ();
		}

		private void Start ()
		{
				
		}

		private void Update ()
		{
				
		}

		public void kitchenMethod ()
		{
				toggle2.startsActive = true;
				toggle1.startsActive = false;
				sGrid.gameObject.SetActive (true);
				tGrid.gameObject.SetActive (false);
				restaurant.gameObject.SetActive (false);
				kitchen.gameObject.SetActive (true);
		
				bool friend = (bool)FennoDexApplication.Instance.Variables ["isFriendHome"];
				// A friend's kitchen is fetched with FRIEND_FOODCITY_INFO and the stored friendId.
				// The player's own kitchen uses FOODCITY_INFO, with a different handler.
				if (friend) {
			
						HttpRequest request = HttpRequest.createInstance (typeof(MFoodCityOperation));
						request.HandleMessage = handleHttpMessageFriendKitchen;
				
						MFoodCityOperation requestMessage = request.RequestData as MFoodCityOperation;
				
						requestMessage.OpType = MFoodCityOperationConstants.FRIEND_FOODCITY_INFO;
						requestMessage.FriendId = (string)FennoDexApplication.Instance.Variables ["friendId"];
				
						HttpTransport.Instance.post (request); 
						// The waiting indicator stays up until the response handler hides it.
						UIManager.waiting.show ();
				} else {
						HttpRequest request = HttpRequest.createInstance (typeof(MFoodCityOperation));
						request.HandleMessage = handleHttpMessageKitchen;
				
						MFoodCityOperation requestMessage = request.RequestData as MFoodCityOperation;
				
						requestMessage.OpType = MFoodCityOperationConstants.FOODCITY_INFO;
				
						HttpTransport.Instance.post (request); 
						UIManager.waiting.show ();
				}
		}

		/// <summary>
		/// The restaurant always loads the player's own food city; there is no friend branch here.
		/// </summary>
		public void restaurantMethod ()
		{
				toggle1.startsActive = true;
				toggle2.startsActive = false;
				sGrid.gameObject.SetActive (false);
				tGrid.gameObject.SetActive (true);
				kitchen.gameObject.SetActive (false);
				restaurant.gameObject.SetActive (true);
				JsonData str = FennoDexApplication.Instance.Config ["string"] as JsonData;
				mealTime.text = JsonUtil.getString ("ui.food.dinnertime");

				HttpRequest request = HttpRequest.createInstance (typeof(MFoodCityOperation));
				request.HandleMessage = handleHttpMessageRestaurant;
		
				MFoodCityOperation requestMessage = request.RequestData as MFoodCityOperation;
		
				requestMessage.OpType = MFoodCityOperationConstants.FOODCITY_INFO;
		
				HttpTransport.Instance.post (request); 
				UIManager.waiting.show ();
		}

		public void createStoveItem ()
		{
			
				// Only empty grid slots get a stove, so a repeat call leaves slots that already
				// hold a stove untouched and does not refresh their state.
				for (int i=0; i<6; i++) {
				
						if (stoveGrid [i].childCount == 0) {
								GameObject go = Object.Instantiate (stove)as GameObject;
								LuaUtil.initGameObject (go, stoveGrid [i], i);
						
								UIStoveController ctrl = go.GetComponent<UIStoveController> ();
								stoveLCtrlist.Add (ctrl);
						
								// Slots below the stove count show the stove whose Id_I equals
								// city.FoodStoveList[i]. For example, if FoodStoveList[2] is "a",
								// slot 2 takes whichever stoveList entry has Id_I "a", wherever it
								// sits in the list.
								if (i < stoveList.Count) {
										bool  friend = (bool)FennoDexApplication.Instance.Variables ["isFriendHome"];
										DFoodCity city = HomeController.getFoodCity (friend);
										string id = city.FoodStoveList [i];
					 
										for (int n=0; n<stoveList.Count; n++) {
												if (id.Equals (stoveList [n].Id_I)) {
                               
														ctrl.setData (this, cameraTrans, stoveList [n], null);
														stoveAni = stoveLCtrlist [i].animator;
														// State 1 shows the pre-cook view. State 2 compares
														// the global time with MakeEndTime: before it the
														// stove is cooking, at or after it the food is
														// finished. Any other state keeps only the data set
														// above.
														if (stoveList [n].State == 1) {
																ctrl.beforeCookMethod ();
														} else if (stoveList [n].State == 2) {
																if (FennoDexApplication.Instance.getGlobalTime () < stoveList [n].MakeEndTime) {
																		ctrl.startCookMethod ();
																} else {
																		ctrl.finishCookMethod ();
																}
														}
												}
										}			
								} else if (ctrl.transform.parent.name.Equals ("6")) {
										ctrl.setData (this, cameraTrans, ffoodStove, ffriendStove);
								
										stoveAni = stoveLCtrlist [i].animator;
								
										if (ffoodStove.State == 1) {
												ctrl.beforeCookMethod ();
										} else if (ffoodStove.State == 2) {
												if (FennoDexApplication.Instance.getGlobalTime () < ffoodStove.MakeEndTime) {
														ctrl.startCookMethod ();
												} else {
														ctrl.finishCookMethod ();
												}
										}
								} else {
										ctrl.setNotData ();
								}
						}
				}
		}

		/// <summary>
		/// Redraws all nine tables. Food items are created only while foodGrid holds fewer than
		/// nine children; later passes reuse the item at the table's index, and its icon is cleared
		/// before the table sets it again.
		/// </summary>
		public void createTableItem ()
		{ 
				DVip dVip = FennoDexApplication.Instance.Variables ["DVip"] as DVip;
				IFoodBuilding foodBuilding1 = FennoDexApplication.getSpecItem<IFoodBuilding> ("building-1");
				IFoodBuilding foodBuilding2 = FennoDexApplication.getSpecItem<IFoodBuilding> ("building-2");
				IFoodBuilding foodBuilding3 = FennoDexApplication.getSpecItem<IFoodBuilding> ("building-3");
			
				for (int i=0; i<9; i++) {
						// The icon passed to the table comes from the food item at the same index.
						// A table that does not set it again is left with no sprite.
						if (foodGrid.childCount < 9) {
								foodObj = Object.Instantiate (food)as GameObject;
								LuaUtil.initGameObject (foodObj, foodGrid, i);
						} else {
								foodObj = foodGrid.GetChild (i).gameObject;
						}
				
					
						UISprite icon = foodObj.transform.FindChild ("1").FindChild ("meishitubiao").gameObject.GetComponent<UISprite> ();
						icon.spriteName = null;
				

						GameObject go;
						if (tableGrid [i].childCount == 0) {
							
								go = Object.Instantiate (table)as GameObject;
								LuaUtil.initGameObject (go, tableGrid [i], i);
								tableCtrl = go.GetComponent<UITableItemController> ();
								tableCtrlist.Add (tableCtrl);
						} else {
								go = tableGrid [i].GetChild (0).gameObject;
						}
				
						tableCtrl = go.GetComponent<UITableItemController> ();
						tableCtrl.foodCtrl = this;
						tableCtrl.viewCamera = cameraTrans;
				
						// Tables are matched by id like stoves, but the city here comes from
						// Variables["DFoodCity"], not from HomeController.getFoodCity.
						if (i < tableList.Count) {
								DFoodCity city = FennoDexApplication.Instance.Variables ["DFoodCity"] as DFoodCity;
								string id = city.FoodTableList [i];
								
								for (int n=0; n<tableList.Count; n++) {
										if (id.Equals (tableList [n].Id_I)) {
												// i stays below 9, so num equals i. Only tables at
												// indices 1, 4 and 7 that are not in state 1 get a
												// diamond; for example, i = 4 calls
												// setDiamond(table, 4).
												int num = i % 10;
												DFoodTable foodTable = tableList [n];
									
												// State 1 tables receive their data and this index's
												// icon through the controller list, which holds
												// controllers in creation order.
												if (tableList [n].State == 1) {
														DFoodTable table = tableList [n];
														tableCtrlist [i].setTableData (table, icon);
												} else {
														DFoodTable table = tableList [n];
														if (num == 1) {
																tableCtrl.setDiamond (table, 1);
														}
														if (num == 4) {
																tableCtrl.setDiamond (table, 4);
														}
														if (num == 7) {
																tableCtrl.setDiamond (table, 7);
														}
												}
										}	
								}
						} else {
								// Slots past the server's table count are shown at a higher level
								// instead of with table data.
								tableCtrl.setHighLevel ();
						}
					
				
						isTrue = true;
				}
		}

		/// <summary>
		/// Replaces the matching stove and refreshes the controller of the slot whose id in the
		/// food city's FoodStoveList matches the stove.
		/// </summary>
		public void updateStoveData (DFoodStove stove, int m)
		{
				for (int i=0; i<stoveList.Count; i++) {
						if (stoveList [i].Id_I.Equals (stove.Id_I)) {
								stoveList [i] = stove;
								bool friend = (bool)FennoDexApplication.Instance.Variables ["isFriendHome"];
								DFoodCity city = HomeController.getFoodCity (friend);
								// j is bounded by both lists, so FoodStoveList is read only at
								// indexes that have a created controller and a stove.
								for (int j=0; j<stoveLCtrlist.Count && j<stoveList.Count; j++) {
										if (stove.Id_I.Equals (city.FoodStoveList [j])) {
												stoveLCtrlist [j].setData (this, cameraTrans, stoveList [i], null);
										}
								}
						}
				}
		}

		/// <summary>
		/// Caches the new pair so the next updateF uses it, and refreshes slot index 5 straight
		/// away.
		/// </summary>
		public void updateFriendStoveData (DFoodStove stove, DFriendStove ffriStove)
		{
				ffoodStove = stove;
				ffriendStove = ffriStove;
				stoveLCtrlist [5].setData (this, cameraTrans, stove, ffriStove);
		}

		/// <summary>
		/// Replaces the cached table with the same Id_I and redraws nothing; handleHttpMessageEat
		/// calls createTableItem afterwards to show the change.
		/// </summary>
		public void updateTableData (DFoodTable table, int m)
		{
				for (int i=0; i<tableList.Count; i++) {
						if (tableList [i].Id_I.Equals (table.Id_I)) {
								tableList [i] = table;
						}	
				}
		}

		private void OnEnable ()
		{
				// Registers this screen's GameObject in Variables under FoodUI, then refreshes
				// stoves before redrawing tables.
				LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "FoodUI", gameObject);
				updateF ();
				createTableItem ();
		}

		/// <summary>
		/// Reapplies data and cooking state to every stove controller already created, using the
		/// same id matching as createStoveItem.
		/// </summary>
		private void updateF ()
		{
				for (int i=0; i<stoveLCtrlist.Count; i++) {
						if (i < stoveList.Count) {
								bool  friend = (bool)FennoDexApplication.Instance.Variables ["isFriendHome"];
								DFoodCity city = HomeController.getFoodCity (friend);
								string id = city.FoodStoveList [i];
							
								for (int n=0; n<stoveList.Count; n++) {
										if (id.Equals (stoveList [n].Id_I)) {
						
												stoveLCtrlist [i].setData (this, cameraTrans, stoveList [n], null);
												stoveAni = stoveLCtrlist [i].animator;
												if (stoveList [n].State == 1) {
														stoveLCtrlist [i].beforeCookMethod ();
												} else if (stoveList [n].State == 2) {
														if (FennoDexApplication.Instance.getGlobalTime () < stoveList [n].MakeEndTime) {
																stoveLCtrlist [i].startCookMethod ();
														} else {
																stoveLCtrlist [i].finishCookMethod ();
														}
												}
										}	
								}
						}
						// Index 5 always receives the food stove and friend stove as well. If
						// index 5 also had a list stove, this later setData in the same pass
						// replaces it.
						if (i == 5) {
								stoveLCtrlist [5].setData (this, cameraTrans, ffoodStove, ffriendStove);
						
								stoveAni = stoveLCtrlist [i].animator;
						
								if (ffoodStove.State == 1) {
										stoveLCtrlist [5].beforeCookMethod ();
								} else if (ffoodStove.State == 2) {
										if (FennoDexApplication.Instance.getGlobalTime () < ffoodStove.MakeEndTime) {
												stoveLCtrlist [5].startCookMethod ();
										} else {
												stoveLCtrlist [5].finishCookMethod ();
										}
								}
						}
				}
		}
}
