/*
 * Confirms and sends an instant-kill request for a dungeon. execute keeps the dungeon controller
 * from the event, reads the HomeController from uiRoot and shows a confirm prompt. onConfirm posts
 * a SHUN_SHA dungeon operation for that city and dungeon, then hides the dialog and finishes at
 * once. The response handler applies whichever of the returned city and dungeon are present,
 * refreshing the coin label and the table row for the dungeon's layer.
 */
using UnityEngine;
using LitJson;

using FennoDex.Action;
using FennoDex.Event;

using FennoDex.Application;
using FennoDex.Util;

using FennoDex.UI;

using com.model.thrift.game;

using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;
using com.model.bean.game;
using com.model.thrift.@global;

public class OverKillAction : ConfirmAction
{
	public GameObject uiRoot;
	private HomeController homeCtrl;
	DungeonController dungeonCtrl;

	public OverKillAction()
	{
	}

	public override void execute(IEvent e)
	{
		base.execute(e);
		dungeonCtrl = e.Param["dungeonCtrl"] as DungeonController;

		bool useDiamond = (bool)e.Param["useDiamond"];
		// uiRoot must carry a HomeController, because onConfirm and the response handler both read
		// homeCtrl.
		homeCtrl = uiRoot.GetComponent<HomeController>();

		JsonData jsonStrings = FennoDexApplication.Instance.Config["string"] as JsonData;

		this.show( JsonUtil.getString("ui.dungeon.OverKill") );
	}
	
	protected override void onConfirm()
	{
		HttpRequest req = HttpRequest.createInstance(typeof(MDungeonOperation));
		req.HandleMessage = this.handleHttpMessage;
		MDungeonOperation data = req.RequestData as MDungeonOperation;
		
		data.OpType = MDungeonOperationConstants.SHUN_SHA;
		data.CityId = homeCtrl.data.Id_I;
		data.DungeonId = this.dungeonCtrl.data.Id_I;
		data.UseDiamond = true;
		HttpTransport.Instance.post(req);
		
		UIManager.waiting.show();
		
		this.hide(true);
		
		this.finish();
	}
	
	protected override void onCancel()
	{
		this.hide(true);
		
		this.finish();
	}
	
	private void handleHttpMessage(IRequest req)
	{
		MDungeonOperation service = MessageUtil.getResponseData(req) as MDungeonOperation;
		
		DCity city = service.ResCity;
		if(city != null)
		{
			city = K0Util.instance.updatePlayerData(city) as DCity;
			homeCtrl.setData(city);
		}
		DDungeon dun = service.ResDungeon;
		if(dun != null)
		{
			// The dungeon is merged into the "DungeonList" player data, and the returned object is
			// then used to pick the row.
			dun = K0Util.instance.updatePlayerData("DungeonList", dun) as DDungeon;
			UIMainController mainUI = homeCtrl.mainUIObject.GetComponent<UIMainController>();
			// The coin label is updated from ResPlayerProfile only when a dungeon came back.
			mainUI.updateCoinLabel(service.ResPlayerProfile);
			// underTable is indexed by the dungeon's Layer, so Layer must be a valid index into
			// it.
			homeCtrl.underTable[dun.Layer].setData(dun);
		}
		
		K0Util.instance.checkMessageExtension(service);

		UIManager.waiting.hide();
	}
}
