/*
 * Starts cooking on a stove with the hero stored under FoodHero and the food chosen in the menu
 * controller. onClick sends KITCHEN_COOK either to the player's own stove at current_stoveNum or
 * to a friend's home with index 5 and friendId. It removes FoodHero once the request is sent. The
 * two handlers merge heroes, food city, props and food into player data, refresh the stove, pop UI
 * and play the stove animation.
 */
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class BeginCookDelegate : UIDelegate
{
    public GameObject menuObj;
	/// <summary>
	/// First argument passed to popUI by both reply handlers.
	/// </summary>
	public int popUINumber = 1;
	/// <summary>
	/// Static, so every instance shares it. Each click appends the stove number and republishes the
	/// whole list as current_stoveNumList, and nothing in this class clears it.
	/// </summary>
	public static List<int> numList = new List<int> ();

    public com.model.thrift.game.DHero heroData { get; set; }

    public void onClick(GameObject obj)
    {
        // A hero must have been chosen first; without FoodHero the click only shows an error.
        if (!FennoDexApplication.Instance.Variables.ContainsKey("FoodHero"))
        {
            UIManager.Instance.popErrorDlg("ui.rebirth.nohero");
            return;
        }

        long time = FennoDexApplication.Instance.getGlobalTime();

        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "current_ss", 1);

		// Unboxing cast: current_stoveNum must hold a boxed int or the cast throws.
		int stoveNum = (int)FennoDexApplication.Instance.Variables["current_stoveNum"];
		numList.Add (stoveNum);
		LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "current_stoveNumList", numList);



        string dormId = menuObj.GetComponent<UIFoodMenuController>().getCurChooseItem().foodItemId;

        heroData = FennoDexApplication.Instance.Variables["FoodHero"] as com.model.thrift.game.DHero;

        bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
        com.model.thrift.game.DFoodCity curFoodCity = HomeController.getFoodCity(isFriendHome);

        var httpRequest = HttpRequest.createInstance(typeof(com.message.thrift.city.MFoodCityOperation));

        // The friend branch uses the fixed stove index 5 and the friend's id instead of
        // current_stoveNum.
        if (isFriendHome)
        {
            httpRequest.HandleMessage = this.handleHttpMessage2;
            com.message.thrift.city.MFoodCityOperation request = httpRequest.RequestData as com.message.thrift.city.MFoodCityOperation;
            request.OpType = com.message.thrift.city.MFoodCityOperationConstants.KITCHEN_COOK;
            request.Index = 5;
            request.HeroId = heroData.Id_I;
            request.FoodItemId = dormId;
            request.FriendId = (string)FennoDexApplication.Instance.Variables["friendId"];
        }
        else
        {
            httpRequest.HandleMessage = this.handleHttpMessage1;
            com.message.thrift.city.MFoodCityOperation request = httpRequest.RequestData as com.message.thrift.city.MFoodCityOperation;
            request.OpType = com.message.thrift.city.MFoodCityOperationConstants.KITCHEN_COOK;
            request.Index = stoveNum;
            request.HeroId = heroData.Id_I;
            request.FoodItemId = dormId;
        }
        HttpTransport.Instance.post(httpRequest);
        UIManager.waiting.show();
        // FoodHero is cleared right after posting, so the next cook needs a fresh hero choice.
        if (FennoDexApplication.Instance.Variables.ContainsKey("FoodHero"))
        {
            FennoDexApplication.Instance.Variables.Remove("FoodHero");
        }
    }



    private void handleHttpMessage1(IRequest req)
    {
        com.message.thrift.city.MFoodCityOperation response = MessageUtil.getResponseData(req) as com.message.thrift.city.MFoodCityOperation;

        K0Util.instance.updatePlayerData("HeroList", response.ResHero);
        K0Util.instance.updatePlayerData(response.ResFoodCity);

        K0Util.instance.updatePlayerDataList("PropList", response.ResPropList);
        K0Util.instance.updatePlayerDataList("FoodList", response.ResFoodList);

        K0Util.instance.checkMessageExtension(response);

        UIManager.waiting.hide();

        UIStoveController currentStoveCtrl = menuObj.GetComponent<UIFoodMenuController>().stoveCtrl;

        // The stove number is parsed from the stove controller's GameObject name, which must
        // therefore be an integer string.
        currentStoveCtrl.foodCtrl.updateStoveData(response.ResFoodStove, int.Parse(currentStoveCtrl.name));
        currentStoveCtrl.initHero(response.ResFoodStove);
        UIManager.Instance.popUI(popUINumber, false);
        currentStoveCtrl.animator.Play("zhizuoruguo");
    }

    private void handleHttpMessage2(IRequest req)
    {
        com.message.thrift.city.MFoodCityOperation response = MessageUtil.getResponseData(req) as com.message.thrift.city.MFoodCityOperation;

        // A reply without ResHero skips the player-data merge. It still refreshes the stove views
        // from the reply and pops UI, then shows ui.food.friendfood.used.
        if (response.ResHero == null)
        {
            UIManager.waiting.hide();
            UIStoveController usedStoveCtrl = menuObj.GetComponent<UIFoodMenuController>().stoveCtrl;
            usedStoveCtrl.foodCtrl.updateFriendStoveData(response.ResFoodStove, response.ResFriendStove);
            usedStoveCtrl.initHero(response.ResFoodStove);
            UIManager.Instance.popUI(popUINumber, false);
            UIManager.Instance.popErrorDlg("ui.food.friendfood.used");
            return;
        }

        K0Util.instance.updatePlayerData("HeroList", response.ResHero);
        K0Util.instance.updatePlayerData(response.ResFoodCity);

        K0Util.instance.updatePlayerDataList("PropList", response.ResPropList);
        K0Util.instance.updatePlayerDataList("FoodList", response.ResFoodList);

        K0Util.instance.checkMessageExtension(response);

        UIManager.waiting.hide();

        UIStoveController currentStoveCtrl = menuObj.GetComponent<UIFoodMenuController>().stoveCtrl;

        currentStoveCtrl.foodCtrl.updateFriendStoveData(response.ResFoodStove, response.ResFriendStove);
        currentStoveCtrl.initHero(response.ResFoodStove);
        UIManager.Instance.popUI(popUINumber, false);
        currentStoveCtrl.animator.Play("zhizuoruguo");
    }

}
