/*
 * Asks the player to confirm buying a new building slot for a city, then sends the purchase.
 * execute takes the city and building controllers from the event, looks up the slot price spec
 * keyed by the current building count, and shows a confirm dialog with the first price entry.
 * onConfirm cancels if no price was found. If the gold label shows less than the price, it pushes
 * "Game.BuyField"; otherwise it posts an OPEN_SLOT city operation. The response handler merges the
 * returned city and profile into player data and refreshes the city controller.
 */
using UnityEngine;
using LitJson;

using FennoDex.Action;
using FennoDex.Event;

using FennoDex.Application;
using FennoDex.Util;

using FennoDex.UI;
using com.model.thrift.game;
using com.model.bean.game;
using com.model.bean.game.spec;

using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;
using com.model.thrift.@global;

public class OpenSlotAction : ConfirmAction
{
	private HomeController cityCtrl;
	private JsonData str;
	private BuildingController buildingCtrl;
	private string goldNum;
	public OpenSlotAction()
	{
	}

	public override void execute(IEvent e)
	{
		base.execute(e);
		JsonData jsonStrings = FennoDexApplication.Instance.Config["string"] as JsonData;

		object outputData = null;
		if( e.Param.TryGetValue("cityCtrl", out outputData) )
			cityCtrl = (HomeController)outputData;
		
		if( FennoDexApplication.Instance.Config.TryGetValue("string", out outputData) )
			jsonStrings = (JsonData) outputData;


			buildingCtrl = e.Param["buildingCtrl"] as BuildingController;
		
		// The price spec is keyed by the number of buildings already in the city, so a city with 5
		// buildings looks up spec "5".
		int currgridnum = cityCtrl.data.BuildingList.Count;
		ISlotPrice item = FennoDexApplication.getSpecItem<ISlotPrice>(currgridnum.ToString());
		if(item != null) {
			// goldNum stays null when no spec exists, and onConfirm treats that as a cancel. Only
			// the first entry of Price is used.
			goldNum = item.Price[0].ToString();
		}
		this.show( JsonUtil.getString("ui.building.slot.price") + goldNum);
	
	}
	
	protected override void onConfirm()
	{
		if(goldNum == null)
		{
			this.onCancel();
			return;
		}
		// Compares against the on-screen gold label text, parsed as an integer, rather than a
		// stored profile value.
		if(int.Parse(UIMainController.Instance.goldLabel.text) < int.Parse(goldNum))
		{
			this.onCancel();
			GameEvent evt = LuaUtil.createGameEvent("Game.BuyField");
			EventManager.Instance.pushEventAndExcute(evt, buildingCtrl.gameObject);
			return;
		}
		HttpRequest req = HttpRequest.createInstance(typeof(MCityOperation));
		req.HandleMessage = this.handleHttpMessage;
		MCityOperation data = req.RequestData as MCityOperation;

		data.OpType = MCityOperationConstants.OPEN_SLOT;
		data.Id = cityCtrl.data.Id_I;

		HttpTransport.Instance.post(req);
		
		UIManager.waiting.show();
		
		// The dialog is hidden and the action finished right after posting. The result is applied
		// later in handleHttpMessage.
		this.hide(true);
		
		this.finish();
	}
	
	protected override void onCancel()
	{
		this.hide(true);
		// Clears the building's text label on every cancel path, including the no-price and
		// not-enough-gold cases from onConfirm.
		buildingCtrl.textMesh.text = string.Empty;
		this.finish();
	}
	
	private void handleHttpMessage(IRequest req)
	{
		MCityOperation service = MessageUtil.getResponseData(req) as MCityOperation;

		// The object returned by updatePlayerData is cast to DCity and later handed to setData.
		DCity player = (DCity)K0Util.instance.updatePlayerData(service.ResCity);
		if(service.PlayerProfile != null)
		{
			// The main UI's resource display is refreshed only when a profile came back with the
			// response.
			K0Util.instance.updatePlayerData(service.PlayerProfile);
			cityCtrl.mainUIObject.GetComponent<UIMainController>().updateRes();
		}
		cityCtrl.setData(player);
		cityCtrl.buildMark.refresh();

	
		K0Util.instance.checkMessageExtension(service);

		UIManager.waiting.hide();
	}
}
