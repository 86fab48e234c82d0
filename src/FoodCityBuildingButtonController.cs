/*
 * Handles the food city building's menu buttons. onClick reads a button number from the last
 * character of the selected button name. Depending on that number it opens the food UI in
 * restaurant or kitchen mode, offers to speed up a running upgrade, or opens the upgrade UI. The
 * speed-up request's reply refreshes player data and the building controller. onStart toggles the
 * buttons' visibility.
 */
using UnityEngine;
using FennoDex.Resource;
using FennoDex.UI;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Util;

public class FoodCityBuildingButtonController : BuildButtonController {
	
	public GameObject button1;
	public GameObject button2;
	public GameObject button3;
	
	public override void onClick() {
		
		// During a running newbie guide with no selection, "anniu3" is used, which parses to 3.
		if (seclectButtonName == null && NewbFSM.instance.isRunning) {
			seclectButtonName = "anniu3";
		}
		// The last character must be a digit, e.g. "anniu2" gives 2, which is cast to
		// FoodButtonType.
		FoodButtonType btType = (FoodButtonType)(int.Parse(seclectButtonName.Substring(seclectButtonName.Length-1)));
		switch (btType) {
		case FoodButtonType.BT_ENTER_RESTAURANT:
			UIManager.pushUI("Home", "UIFood-1", FoodButtonType.BT_ENTER_RESTAURANT, null);
			break;
		case FoodButtonType.BT_UPGRADE_RESTAURANT:
			DFoodCity foodData = FennoDexApplication.Instance.Variables["DFoodCity"] as DFoodCity;
			// State 2 is the state FoodCityController shows with an upgrade timer, so here a click
			// offers the quick-build confirm instead of the upgrade screen.
			if (foodData.BuildingState == 2) {
				UIManager.Instance.popConfirmDlg("ui.confirm.name.quickBuild", quickBuild);
			}
			else {
				IFoodBuilding building = FennoDexApplication.getSpecItem<IFoodBuilding>(foodData.BuildingId);
				if (building.Level >= 3) {
					UIManager.Instance.popErrorDlg("ui.foodcity.max level");
				}
				else {
					UIManager.pushUI("Home", "UIBuildingUP", buildCtrl);
				}
			}
			break;
		case FoodButtonType.BT_ENTER_KITCHEN:
			UIManager.pushUI("Home", "UIFood-1", FoodButtonType.BT_ENTER_KITCHEN, null);
			break;
		default:
			break;
		}
	}
	
	private void quickBuild() {
		HttpRequest req = HttpRequest.createInstance(typeof(MFoodCityOperation));
		req.HandleMessage = handleHttpMessage;
		MFoodCityOperation message = req.RequestData as MFoodCityOperation;
		message.OpType = MFoodCityOperationConstants.FOODCITY_UPGRADE_OK;
		// Index 1 here versus 0 in FoodCityController's state check is the only difference between
		// the two requests.
		message.Index = 1;
		HttpTransport.Instance.post(req);
		UIManager.waiting.show();
	}
	
	private void handleHttpMessage(IRequest req) {
		MFoodCityOperation message = MessageUtil.getResponseData(req) as MFoodCityOperation;
		K0Util.instance.updatePlayerData(message.ResFoodCity);
		K0Util.instance.checkMessageExtension(message);
		buildCtrl.setData(message.ResFoodCity);
		UIManager.waiting.hide();
	}
	
	public override void onStart() {
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
		// yuanquan1 is set from button3's old state before button3 flips, so both end with the
		// same active state.
		this.yuanquan1.SetActive(!button3.activeSelf);
		button3.SetActive(!button3.activeSelf);
		// In a friend's home buttons 1 and 2 are hidden rather than toggled.
		if(isFriendHome){
			button2.SetActive(false);
			button1.SetActive(false);
		} else {
			button2.SetActive(!button2.activeSelf);
			button1.SetActive(!button1.activeSelf);
		}
	}
	
}
