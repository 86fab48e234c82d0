/*
 * Asks the player to confirm spending diamonds on a dungeon operation. On confirm it posts a
 * dungeon request carrying the city id, the dungeon id and the diamond flag, then closes the
 * dialog. The response merges any returned city and dungeon data into stored player data and
 * refreshes the controllers, coin label and unlock sound.
 */
using UnityEngine;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Application;
using LitJson;

public class ShunOpenAction : ConfirmAction
{
	private HomeController cityCtrl;

	private bool sendReq = false;
	
	private bool	useDiamond;
	
	public DungeonController dungeonCtrl;

	
	public override void execute (IEvent e)
	{
		base.execute (e);
		
		// "cityCtrl", "dungeonCtrl" and "useDiamond" are all expected in the parameters; the bool
		// unboxing cannot succeed without "useDiamond".
		cityCtrl = e.Param["cityCtrl"] as HomeController;
		dungeonCtrl = e.Param["dungeonCtrl"] as DungeonController;
		useDiamond = (bool)e.Param["useDiamond"];
		
		JsonData errorJson = FennoDexApplication.Instance.Config["string"] as JsonData;
		show(JsonUtil.getString("ui.do.you.use.diamond"));
	}
	
	protected override void onConfirm ()
	{
		UIManager.waiting.show();
		
		HttpRequest req = HttpRequest.createInstance(typeof(MDungeonOperation));			
		req.HandleMessage = new RequestCallback(handleHttpMessage);
		
		MDungeonOperation reqMsg = req.RequestData as MDungeonOperation;
		
		reqMsg.OpType = MDungeonOperationConstants.GET_DUMGEON_INFO;
		reqMsg.CityId = cityCtrl.data.Id_I;
		reqMsg.DungeonId = dungeonCtrl.data.Id_I;
		
		reqMsg.UseDiamond = useDiamond;
		
		HttpTransport.Instance.post(req);
		sendReq = true;
		// The dialog closes and the action finishes right after posting; handleHttpMessage runs
		// later with the controllers held in fields.
		UIManager.Instance.popUI(1, false);
		finish();
	}
	
	protected override void onCancel ()
	{	
		UIManager.Instance.popUI(1, false);
		finish();
	}
	
	private void handleHttpMessage(IRequest req)
	{
		MDungeonOperation respMsg = MessageUtil.getResponseData(req) as MDungeonOperation;
	
		DCity curCity = respMsg.ResCity;
		// Each part of the response is applied only when present. updatePlayerData merges it into
		// stored data, and the returned object is what the controllers receive.
		if(curCity != null)
		{
			curCity = K0Util.instance.updatePlayerData(curCity) as DCity;
			cityCtrl.setData(curCity);
			
			UIMainController mainUICtrl = cityCtrl.mainUIObject.GetComponent<UIMainController>();
			// The coin label is refreshed from the returned profile only when city data came back.
			mainUICtrl.updateCoinLabel(respMsg.ResPlayerProfile);
			
		}
		
		DDungeon dungeonData = respMsg.ResDungeon;
		if(dungeonData != null)
		{
			dungeonData = K0Util.instance.updatePlayerData("DungeonList",dungeonData) as DDungeon;
			dungeonCtrl.setData(dungeonData);
		}
		
		// Any extra payload on the message is handled after the city and dungeon updates.
		K0Util.instance.checkMessageExtension(respMsg);
		
		finish();
		UIManager.waiting.hide();
		
		AudioManager.instance.playSound("finish_dm_unlock", dungeonCtrl.gameObject, false, 1);
	}
}
