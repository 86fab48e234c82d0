/*
 * Handles a click on a stove slot in the food city. It picks an action from two facts: whether the
 * clicked table is number 5 and whether the player is in a friend's home. It then checks the
 * stove's State and timing: an idle stove (State 1) opens a recipe popup, a stove still cooking
 * (State 2 before MakeEndTime) opens a progress popup, and a finished stove posts an
 * MFoodCityOperation to collect the food. handleHttpMessage2 handles collection from the player's
 * own stoves and handleHttpMessage3 handles collection from a friend's stove. Both apply the
 * response to player data and hide the waiting indicator that onClick showed. When collected food
 * has book state 3, Update shows an effect for four seconds before granting the award.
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

public class OpenStoveDelegate : UIDelegate
{
		/// <summary>
		/// Set in the Inspector; its UIStoveController is fetched again on every click, its name is
		/// parsed as the stove number for the progress popup, and its grandparent is re-shown when
		/// the effect ends.
		/// </summary>
		public GameObject stoveItem;
		/// <summary>
		/// A 1-based stove number taken from the clicked object's great-grandparent name; the
		/// server Index and the "current_stoveNum" variable both receive stoveNum - 1.
		/// </summary>
		private int stoveNum;
		/// <summary>
		/// Holds the award list as comma-separated "refIdXcount" entries; for example ResFoodNum 3
		/// turns "foodX" into "foodX1,foodX2".
		/// </summary>
		private string awardStr;
		private UIStoveController stoveCtrl;
		public GameObject firstSprite;
		private GameObject itemGob;
		private GameObject item;
		/// <summary>
		/// True while the first-time effect is on screen; Update only counts time while this is
		/// set.
		/// </summary>
		private bool isTrue = false;
		private float time;
		/// <summary>
		/// Kept as a field so Update can grant the award after the effect delay, not only inside
		/// the response handler.
		/// </summary>
		private string[] strArr;
		/// <summary>
		/// The food book value for the collected food; only 3 triggers the delayed effect.
		/// </summary>
		private int sta;
		/// <summary>
		/// The food id captured at click time, used to name the extra portions in the award string.
		/// </summary>
		private string foodRefId;
	
		/// <summary>
		/// The four branches cover every combination of "table 5" and "friend's home". Table 5 is
		/// the only one that talks to the friend-stove operation.
		/// </summary>
		public void onClick(GameObject obj)
		{
			// The table number is the clicked object's grandparent name; int.Parse throws if that
			// name is not numeric.
			int tableIndex = int.Parse (obj.transform.parent.parent.name);
			stoveCtrl = stoveItem.GetComponent<UIStoveController> ();
			bool isFriendHome = (bool)FennoDexApplication.Instance.Variables ["isFriendHome"];
			// In a friend's home, every table except 5 ignores clicks.
			if (tableIndex != 5 && isFriendHome) {
				return;
			} else if (tableIndex == 5 && !isFriendHome) {
				if (stoveCtrl.foodStoveData.State == 1) {
					return;
				} else if (stoveCtrl.foodStoveData.State == 2) {
					// Still cooking: the popup receives the food id and the hero spec looked up
					// from HeroRefId.
					if (FennoDexApplication.Instance.getGlobalTime () < stoveCtrl.foodStoveData.MakeEndTime) {
						GameEvent evt = LuaUtil.createGameEvent ("Game.PopUI");
						evt.Param.Add ("uiName", "UIFood-1-haoyoutanchu");
						evt.Param.Add ("bundleName", "Home");
						Dictionary<string,object> param = new Dictionary<string,object> ();
						IHero hero = FennoDexApplication.getSpecItem<IHero> (stoveCtrl.foodStoveData.HeroRefId);
						param.Add ("foodRefId", stoveCtrl.foodStoveData.FoodItemId);
						param.Add ("heroInfo", hero);
						evt.Param.Add ("param", param);
						EventManager.Instance.pushEvent (evt, FennoDexApplication.Instance.gameObject);
					} else {
						// The stove number comes from one level above the table number, the
						// great-grandparent.
						stoveNum = int.Parse (obj.transform.parent.parent.parent.name);
						stoveCtrl.setCurrentChooseMethod (stoveNum);
						LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "current_stoveNum", stoveNum - 1);
						HttpRequest httpRequest2 = HttpRequest.createInstance (typeof(MFoodCityOperation));
						httpRequest2.HandleMessage = new RequestCallback (this.handleHttpMessage3);
						MFoodCityOperation httpData2 = (httpRequest2.RequestData as MFoodCityOperation); 

						httpData2.OpType = MFoodCityOperationConstants.FRIEND_STOVE_GETFOOD;
						// isFriendHome is false on this path, so the FriendId sent is the id from
						// the player's own profile.
						httpData2.FriendId = HomeController.getPlayerProfile (isFriendHome).Id_I;

						Debug.Log (stoveCtrl.ffriendStoveData.FriendId);
						Debug.Log (stoveCtrl.ffriendStoveData.FriendName);
						HttpTransport.Instance.post (httpRequest2);
						UIManager.waiting.show ();
					}
				}
			} else if (tableIndex == 5 && isFriendHome) {
				if (stoveCtrl.foodStoveData.State == 1) {
					DFoodCity foodCity = HomeController.getFoodCity (false);
					// The recipe popup is refused once the food city's FriendList holds 3 or more
					// entries.
					if (foodCity.FriendList != null && foodCity.FriendList.Count >= 3) {
						UIManager.Instance.popErrorDlg ("ui.food.friendfood.maxnum");
						return;
					}
					GameEvent evt = LuaUtil.createGameEvent ("Game.PopUI");

					evt.Param.Add ("uiName", "UIFood-caipu1");
					evt.Param.Add ("bundleName", "Home");
					// The recipe popup receives the stove controller itself, so the chosen method
					// set just below applies to this stove.
					evt.Param.Add ("param", stoveCtrl);
					EventManager.Instance.pushEvent (evt, FennoDexApplication.Instance.gameObject);
					stoveNum = int.Parse (obj.transform.parent.parent.parent.name);
					stoveCtrl.setCurrentChooseMethod (stoveNum);
					LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "current_stoveNum", stoveNum - 1);
				} else if (stoveCtrl.foodStoveData.State == 2) {
					if (FennoDexApplication.Instance.getGlobalTime () < stoveCtrl.foodStoveData.MakeEndTime) {
						GameEvent evt = LuaUtil.createGameEvent ("Game.PopUI");
						evt.Param.Add ("uiName", "UIFood-1-haoyoutanchu");
						evt.Param.Add ("bundleName", "Home");
						Dictionary<string,object> param = new Dictionary<string,object> ();
						IHero hero = FennoDexApplication.getSpecItem<IHero> (stoveCtrl.foodStoveData.HeroRefId);
						param.Add ("foodRefId", stoveCtrl.foodStoveData.FoodItemId);
						param.Add ("heroInfo", hero);
						evt.Param.Add ("param", param);
						EventManager.Instance.pushEvent (evt, FennoDexApplication.Instance.gameObject);
					} else {
						stoveNum = int.Parse (obj.transform.parent.parent.parent.name);
						stoveCtrl.setCurrentChooseMethod (stoveNum);
						LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "current_stoveNum", stoveNum - 1);
						HttpRequest httpRequest2 = HttpRequest.createInstance (typeof(MFoodCityOperation));
						httpRequest2.HandleMessage = new RequestCallback (this.handleHttpMessage3);
						MFoodCityOperation httpData2 = (httpRequest2.RequestData as MFoodCityOperation); 

						httpData2.OpType = MFoodCityOperationConstants.FRIEND_STOVE_GETFOOD;
						// While visiting, the friend id comes from the shared "friendId" variable,
						// not from a profile.
						httpData2.FriendId = (string)FennoDexApplication.Instance.Variables ["friendId"];
		
						HttpTransport.Instance.post (httpRequest2);
						UIManager.waiting.show ();
					}
				}
			} else if (tableIndex != 5 && !isFriendHome) {
				if (stoveCtrl.foodStoveData.State == 1) {
					GameEvent evt = LuaUtil.createGameEvent ("Game.PopUI");
					evt.Param.Add ("uiName", "UIFood-caipu1");
					evt.Param.Add ("bundleName", "Home");
					evt.Param.Add ("param", stoveCtrl);
					EventManager.Instance.pushEvent (evt, FennoDexApplication.Instance.gameObject);
					stoveNum = int.Parse (obj.transform.parent.parent.parent.name);
					stoveCtrl.setCurrentChooseMethod (stoveNum);
					LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "current_stoveNum", stoveNum - 1);
				} else if (stoveCtrl.foodStoveData.State == 2) {
					if (FennoDexApplication.Instance.getGlobalTime () < stoveCtrl.foodStoveData.MakeEndTime) {
						// The controller is also stored under "stoveCtrl" in the shared variables
						// before the progress popup opens.
						LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "stoveCtrl", stoveCtrl);
						GameEvent evt = LuaUtil.createGameEvent ("Game.PopUI");
						evt.Param.Add ("uiName", "UIFood-tanchu-1");
						evt.Param.Add ("bundleName", "Home");
						Dictionary<string,object> param = new Dictionary<string,object> ();
						param.Add ("stoveName", int.Parse (stoveItem.name));
						param.Add ("foodCtrl", stoveCtrl.foodCtrl);
						evt.Param.Add ("param", param);
						EventManager.Instance.pushEvent (evt, FennoDexApplication.Instance.gameObject);
					} else {
						stoveNum = int.Parse (obj.transform.parent.parent.parent.name);
						stoveCtrl.setCurrentChooseMethod (stoveNum);
						LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "current_stoveNum", stoveNum - 1);

						// Captured at click time, so the award string names the food that was on
						// the stove when it was clicked.
						awardStr = stoveCtrl.foodStoveData.FoodItemId;
						foodRefId = awardStr;

						HttpRequest httpRequest2 = HttpRequest.createInstance (typeof(MFoodCityOperation));
						httpRequest2.HandleMessage = new RequestCallback (this.handleHttpMessage2);
						MFoodCityOperation httpData2 = (httpRequest2.RequestData as MFoodCityOperation); 

						httpData2.OpType = MFoodCityOperationConstants.KITCHEN_GETFOOD;
						// The kitchen operation addresses the stove by its 0-based index.
						httpData2.Index = stoveNum - 1;
						HttpTransport.Instance.post (httpRequest2);
						UIManager.waiting.show ();
					}
				}
			}
		}

		/// <summary>
		/// Runs each frame but acts only while isTrue is set. After 4.0 seconds of accumulated
		/// deltaTime it destroys the effect, shows the stove's grandparent again and grants the
		/// stored award. Resetting time lets a later effect start from zero.
		/// </summary>
		void Update ()
		{
			if (isTrue) {
				time += Time.deltaTime;
				if (time >= 4.0f) {
					GameObject.Destroy (this.item.gameObject);
				
					this.stoveItem.gameObject.transform.parent.parent.gameObject.SetActive (true);
					LuaUtil.collectAward (strArr, 1);
					isTrue = false;
					time = 0;
				}
			}
		}

		//做完饭,领取食物
		private void handleHttpMessage2 (IRequest req)
		{
			// A hero in the response with an empty HomeId is moved from HeroList into HeroBagList;
			// otherwise it is updated in place in HeroList.
			MFoodCityOperation httpData = MessageUtil.getResponseData (req) as MFoodCityOperation; 
			if (httpData.ResHero != null) {
				if (string.IsNullOrEmpty (httpData.ResHero.HomeId)) {
					K0Util.instance.removePlayerData ("HeroList", httpData.ResHero);
					K0Util.instance.updatePlayerData ("HeroBagList", httpData.ResHero);
				} else {
					K0Util.instance.updatePlayerData ("HeroList", httpData.ResHero);
				}
			}
			K0Util.instance.updatePlayerData (httpData.ResBag);

			// The stove to refresh is found by parsing the controller's object name as an int.
			stoveCtrl.foodCtrl.updateStoveData (httpData.ResFoodStove, int.Parse (stoveCtrl.name));
			K0Util.instance.updatePlayerData ("FoodList", httpData.ResFood);
			K0Util.instance.checkMessageExtension (httpData);

			// The first portion is always counted as 1. Extra portions are appended as a second
			// entry, and "resFoodnum" is set to 1 to mark that there were extra portions.
			awardStr += "X1";
			if (httpData.ResFoodNum > 1) {
				LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "resFoodnum", 1);
				awardStr += "," + foodRefId + "X" + ((httpData.ResFoodNum - 1).ToString ());
			}
			strArr = awardStr.Split (',');
			IFood foodItem = FennoDexApplication.getSpecItem<IFood> (httpData.ResFood.RefId);
			K0Util.instance.updatePlayerData (httpData.ResFoodCity);
			DFoodCity foodCity = FennoDexApplication.Instance.Variables ["DFoodCity"] as DFoodCity;
			sta = foodCity.FoodBookMap [httpData.ResFood.RefId];

			// Book state 3 instantiates the effect under foodEffectGrid, turns on its particle
			// system and sets the food icon; the award then waits for Update. Any other state
			// grants the award at once.
			if (sta == 3) {
				isTrue = true;
				item = Object.Instantiate (firstSprite) as GameObject;
				LuaUtil.initGameObject (item, stoveCtrl.foodCtrl.foodEffectGrid, null);
				item.transform.FindChild ("UIFood-frist1-p").FindChild ("Particle System").gameObject.SetActive (true);
				item.transform.FindChild ("shiwu1").GetComponent<UISprite> ().spriteName = foodItem.Icon;
			} else {
				LuaUtil.collectAward (strArr, 1);
			}
			UIManager.waiting.hide ();
		}

		//好友做饭 领取食物
		private void handleHttpMessage3 (IRequest req)
		{
			MFoodCityOperation httpData = MessageUtil.getResponseData (req) as MFoodCityOperation; 
			// A ResFoodNum of -1 means there is no food to take. Both stove views are refreshed,
			// the hero is re-initialised if the stove is still cooking, and an error dialog is
			// shown instead of any data update.
			if (httpData.ResFoodNum == -1) {
				UIManager.waiting.hide ();
				stoveCtrl.foodCtrl.updateFriendStoveData (httpData.ResFoodStove, httpData.ResFriendStove);
				if (httpData.ResFoodStove.State == 2) {
					stoveCtrl.initHero (httpData.ResFoodStove);
				}
				UIManager.Instance.popErrorDlg ("ui.food.friendfood.nofriendfood");
				return;
			}

			// The hero is handled as in handleHttpMessage2; the food city is only updated when a
			// hero is returned.
			if (httpData.ResHero != null) {
				if (string.IsNullOrEmpty (httpData.ResHero.HomeId)) {
					K0Util.instance.removePlayerData ("HeroList", httpData.ResHero);
					K0Util.instance.updatePlayerData ("HeroBagList", httpData.ResHero);
				} else {
					K0Util.instance.updatePlayerData ("HeroList", httpData.ResHero);
				}
				K0Util.instance.updatePlayerData (httpData.ResFoodCity);
			}
			
			// On success both stoves are refreshed before the confirmation message appears.
			stoveCtrl.foodCtrl.updateFriendStoveData (httpData.ResFoodStove, httpData.ResFriendStove);
			K0Util.instance.checkMessageExtension (httpData);
			UIManager.waiting.hide ();
			UIManager.Instance.popErrorDlg ("ui.food.friendfood.getfriendfood");
		}

}
