/*
 * Start button for the wild adventure. Once an area is chosen, it stores the chosen attribute
 * index and, if DVip shows runs left, posts an open-battle request. The reply updates the VIP and
 * food-city data before moving on to the adventure.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;
using com.model.thrift.game;
using com.message.thrift.city;
using com.model.bean.game.spec;
using HttpTransport = FennoDex.Network.Http.HttpTransport;

/// <summary>
/// 野地冒险去冒险按钮
/// </summary>
public class GoToAdventureDelegate : UIDelegate
{
	public UnityEngine.GameObject uiWildAdventureCtrl;

	public void onClick(GameObject obj)
	{
		if(!this.uiWildAdventureCtrl.GetComponent<UIWildAdventureChooseController>().isChoose)
		{
			UIManager.Instance.popErrorDlg("ui.wildadventure.choosearea");
			return ;
		}
		int index = this.uiWildAdventureCtrl.GetComponent<UIWildAdventureChooseController>().getCurrentChooseMethod();
		// Stored under "current_attribute" before the runs check, so it changes even when no
		// request is sent.
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "current_attribute", index);
		DVip dVip = FennoDexApplication.Instance.Variables["DVip"] as DVip;
		if (dVip.RemainFoodWildTimes > 0) {
			HttpRequest req = HttpRequest.createInstance(typeof(MFoodWildBattle));
			req.HandleMessage = handleHttpMessage;
			MFoodWildBattle reqBody = req.RequestData as MFoodWildBattle;
			reqBody.OpType = MFoodWildBattleConstants.OPEN_WILD_BATTLE;
			reqBody.AttributeType = index;
			HttpTransport.Instance.post(req);
			UIManager.waiting.show();
		} else {
			UIManager.Instance.popErrorDlg("ui.explore.nomoretime");
		}
	}
	
	private void handleHttpMessage(IRequest request) {
		MFoodWildBattle reqBody = MessageUtil.getResponseData(request) as MFoodWildBattle;
		K0Util.instance.updatePlayerData(reqBody.ResVipData);
		K0Util.instance.updatePlayerData(reqBody.ResFoodCity);
		K0Util.instance.checkMessageExtension (reqBody);
		UIManager.waiting.hide ();
		// Called only after the reply is applied and the waiting indicator is hidden.
		UIWildAdventureChooseController.goToWildAdventureButton();
	}
}
