/*
 * Shows the detail popup for one food and carries out the action it was opened for. init takes a
 * dictionary holding the food spec under foodInfo, the reason under reason and, optionally, the
 * table controller under tableItemCtr. It finds the player's matching DFood in FoodList, fills in
 * the name, price and description, and chooses which buttons to show from the reason. setLabels
 * turns the spec's buffs into label lines. selectFood posts a meal request, and its handler
 * patches and redraws the tables through the table controller's food screen; slotfood posts a bag
 * slot request, and its handler updates or removes the food in FoodList.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

using FennoDex.UI;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;
using FennoDex.Util;

using com.message.thrift.city;
using System;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class UIFoodDetailController : UIController
{
		public UISprite foodIcon;
		public UILabel foodName;
		public UILabel foodPrice;
		public UILabel foodDetailInfo;
		public UILabel lab1;
		public UILabel lab2;
		public UILabel lab3;
		public UILabel lab4;
		public UILabel lab5;
		public UIButton useBtn;
		public UIButton soltBtn;
		public UIButton cancleBtn;
		public UIButton receiveMealBtn;

		private UITableItemController tableItemCtrl;
		private JsonData str;

		public string type {
				get;
				private set;
		}

		public IFood foodSpec {
				get;
				private set;
		}

		public DFood foodData {
				get;
				private set;
		}

		private Dictionary<string,object> paramDic;

		public override void init (object param)
		{
				paramDic = param as Dictionary<string,object>;
				foodSpec = paramDic ["foodInfo"] as IFood;
				type = (string)paramDic ["reason"];
		
				if (paramDic.ContainsKey ("tableItemCtr")) {
						tableItemCtrl = (UITableItemController)paramDic ["tableItemCtr"];
				}
				
				str = FennoDexApplication.Instance.Config ["string"] as JsonData;
				
				// Picks the first owned food whose RefId equals the spec id. If none matches,
				// foodData keeps its earlier value.
				List<DFood> list = FennoDexApplication.Instance.Variables ["FoodList"] as List<DFood>;
				foreach (DFood food in list) {
						if (food.RefId == foodSpec.Id) {
								foodData = food;
								break;
						}
				}
				foodIcon.spriteName = foodSpec.Icon;
				foodName.text = JsonUtil.getString ("ui.food.name." + foodSpec.Id);
				foodPrice.text = foodSpec.SalePrice.ToString ();
				foodDetailInfo.text = JsonUtil.getString ("ui.food.description." + foodSpec.Id);
				setLabels ();
				// selectfood and EatFood show use and cancel. Any other reason hides use; when
				// logoFoodList exists, receive-meal is shown for listed spec ids and slot for the
				// rest. Without that key, those buttons keep their current state.
				if (type.Equals ("selectfood") || type.Equals ("EatFood")) {
						useBtn.gameObject.SetActive (true);
						cancleBtn.gameObject.SetActive (true);
						soltBtn.gameObject.SetActive (false);
						receiveMealBtn.gameObject.SetActive (false);
				} else {
						
						useBtn.gameObject.SetActive (false);
						if (FennoDexApplication.Instance.Variables.ContainsKey ("logoFoodList")) {
								List<string> reviveId = FennoDexApplication.Instance.Variables ["logoFoodList"]as List<string>;
								if (reviveId.Contains (foodSpec.Id)) {
										receiveMealBtn.gameObject.SetActive (true);
										cancleBtn.gameObject.SetActive (true);
										soltBtn.gameObject.SetActive (false);
								} else {
										receiveMealBtn.gameObject.SetActive (false);
										cancleBtn.gameObject.SetActive (true);
										soltBtn.gameObject.SetActive (true);
								}
						
						}
				}
		}

		private void setLabels ()
		{
				lab1.gameObject.SetActive (true);
				lab2.gameObject.SetActive (true);
				lab3.gameObject.SetActive (true);
				lab4.gameObject.SetActive (true);
				lab5.gameObject.SetActive (false);

				// The EatFood path shows a single line on lab5, chosen by the FoodType entry,
				// which must be present in paramDic; the other four labels are hidden.
				if (type.Contains ("EatFood")) {
						string strType = (string)paramDic ["FoodType"];
						
						lab1.gameObject.SetActive (false);
						lab2.gameObject.SetActive (false);
						lab3.gameObject.SetActive (false);
						lab4.gameObject.SetActive (false);
						lab5.gameObject.SetActive (true);
						lab5.text = string.Empty;

						if (strType.Equals ("HeroFood")) {
								//hero_food
								
								foreach (string str in foodSpec.HeroBuff) {
										
										// Empty entries and the literal "null" are skipped. Each
										// remaining hero buff is appended with two trailing
										// spaces.
										if (str.Equals (string.Empty) || str.Equals ("null")) {
										} else {
												//hero
												lab5.text += UITipsController.getSkillDiscription (str, 1) + "  ";
										}
								}

						} else if (strType.Equals ("EnemyFood")) {
								lab5.text = UITipsController.getSkillDiscription (foodSpec.MonsterBuff, 1);	
						} else if (strType.Equals ("PassiveSkillFood")) {
								// TeamBuff is a fraction shown as a percentage; for example, 0.25
								// becomes "+25%".
								lab5.text = JsonUtil.getString ("ui.food.buff.teambuff") + "+" + (foodSpec.TeamBuff * 100f).ToString () + "%";	
						} else if (strType.Equals ("GuardianFood")) {
								lab5.text = JsonUtil.getString ("ui.food.buff.guardian") + "+" + foodSpec.GuardianSatiation.ToString ();	
						}
						
						return;
				}
				
				// Outside EatFood, HeroBuff must have at least one entry. lab2 shows the second
				// buff only when there are exactly two.
				string heroBuff = foodSpec.HeroBuff [0];
				if (string.IsNullOrEmpty (heroBuff)) {
						lab1.text = string.Empty;
				} else {
						lab1.text = UITipsController.getSkillDiscription (heroBuff, 1);
				}
				if (foodSpec.HeroBuff.Length == 2) {
						lab2.gameObject.SetActive (true);
						string heroBuff2 = foodSpec.HeroBuff [1];
						lab2.text = UITipsController.getSkillDiscription (heroBuff2, 1);
				} else {
						lab2.gameObject.SetActive (false);
				}

				// With a team buff, lab3 shows it and lab4 shows the monster buff or, failing
				// that, the guardian satiation. Without one, the monster buff moves to lab3 and
				// guardian satiation to lab4.
				if (foodSpec.TeamBuff != 0f) {
						lab3.text = JsonUtil.getString ("ui.food.buff.teambuff") + "+" + (foodSpec.TeamBuff * 100f).ToString () + "%";
						if (!string.IsNullOrEmpty (foodSpec.MonsterBuff)) {
								string heroBuff3 = foodSpec.MonsterBuff;
								lab4.text = UITipsController.getSkillDiscription (heroBuff3, 1);
						} else if (foodSpec.GuardianSatiation != 0) {
								lab4.text = JsonUtil.getString ("ui.food.buff.guardian") + "+" + foodSpec.GuardianSatiation.ToString ();
						} else {
								lab4.gameObject.SetActive (false);
						}
				} else if (!string.IsNullOrEmpty (foodSpec.MonsterBuff)) {
			
						string heroBuff3 = foodSpec.MonsterBuff;
						lab3.text = UITipsController.getSkillDiscription (heroBuff3, 1);
			
						if (foodSpec.GuardianSatiation != 0) {
								lab4.text = JsonUtil.getString ("ui.food.buff.guardian") + "+" + foodSpec.GuardianSatiation.ToString ();
						} else {
								lab4.gameObject.SetActive (false);
						}
				} else {
						// With neither a team nor a monster buff, lab3 shows guardian satiation
						// even when it is 0; for example, satiation 3 gives the guardian text
						// followed by "+3".
						lab3.text = JsonUtil.getString ("ui.food.buff.guardian") + "+" + foodSpec.GuardianSatiation.ToString ();
						lab4.gameObject.SetActive (false);
				}
		}

		public void confirm ()
		{
				UIManager.Instance.popUI (1, true);
		}

		public void selectFood ()
		{
				// Acts only for the selectfood reason. The table index is parsed from the table
				// GameObject's name, so that name must be an integer.
				if (type.Equals ("selectfood")) {
						LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "selecFood", foodData);
						HttpRequest request = HttpRequest.createInstance (typeof(MFoodCityOperation));
						request.HandleMessage = handleHttpMessageEat;
				
						MFoodCityOperation requestMessage = request.RequestData as MFoodCityOperation;
						requestMessage.OpType = MFoodCityOperationConstants.DINING_MEAL;
						requestMessage.Index = int.Parse (tableItemCtrl.gameObject.name);
						requestMessage.FoodItemId = foodData.Id_I;
				
						HttpTransport.Instance.post (request); 
						UIManager.waiting.show ();
						// The popup is closed right after posting; the response handler still
						// reaches the tables through tableItemCtrl.
						UIManager.Instance.popUI (2, false);
				}
		}

		private void handleHttpMessageEat (IRequest req)
		{
				MFoodCityOperation responeseMessage = MessageUtil.getResponseData (req) as MFoodCityOperation;
				K0Util.instance.updatePlayerData ("FoodList", responeseMessage.ResFood);
		
				// The returned table replaces the cached one by id, and then all nine tables are
				// redrawn to show the meal.
				tableItemCtrl.foodCtrl.updateTableData (responeseMessage.ResFoodTable, int.Parse (tableItemCtrl.name));
				tableItemCtrl.foodCtrl.createTableItem ();
				K0Util.instance.checkMessageExtension (responeseMessage);
		
				UIManager.waiting.hide ();
		}

		public void slotfood ()
		{
				DBag  dBag = FennoDexApplication.Instance.Variables ["DBag"] as DBag;
		
				HttpRequest request = HttpRequest.createInstance (typeof(MBagOperation));
				request.HandleMessage = handleMessage;
				
				MBagOperation requestMessage = request.RequestData as MBagOperation;
				
				requestMessage.OpType = MBagOperationConstants.SLOT;
				// The request names the player's bag and the shown food by both its spec id and
				// its item id.
				requestMessage.BagId = dBag.Id_I;//背包id
				requestMessage.BagRefId = foodData.RefId;
				requestMessage.SlotAwardId = foodData.Id_I; 
				
				HttpTransport.Instance.post (request); 
				UIManager.waiting.show ();
		}

		private void handleMessage (IRequest req)
		{
				MBagOperation rspMessage = MessageUtil.getResponseData (req) as MBagOperation;
		
				DFood food = rspMessage.Food;
				// A null Food in the response removes the shown food from FoodList; otherwise the
				// returned entry is written into FoodList.
				if (food != null) {
						K0Util.instance.updatePlayerData ("FoodList", food);
				} else {
						K0Util.instance.removePlayerData ("FoodList", foodData);
				}
				
				UIManager.Instance.popUI (1, true);
				K0Util.instance.checkMessageExtension (rspMessage);
				UIManager.waiting.hide ();
		}
}
