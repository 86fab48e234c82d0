/*
 * When a dungeon timer runs out, asks the server for the dungeon's new state, passing the
 * useDiamond flag from the event, and applies the reply. dungeonCtrl is the inherited field filled
 * in execute. handleHttpMessage updates the city and coin label, stores the dungeon in the
 * player's or the friend's list, finishes and plays the unlock sound.
 */
using UnityEngine;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Application;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Util;

public class DungeonStateAction : DungeonTimingAction {
	
	private HomeController cityCtrl;
	/// <summary>
	/// Set while a request is in flight so that repeated timer finishes send only one; the reply
	/// clears it.
	/// </summary>
	private bool sendReq = false;
	private bool useDiamond;

	public override void execute (IEvent e)
	{
		base.execute (e);
		cityCtrl = e.Param["cityCtrl"] as HomeController;
		dungeonCtrl = e.Param["dungeonCtrl"] as DungeonController;
		useDiamond = (bool)e.Param["useDiamond"];
	}
		
	protected override void onTimingFinish ()
	{
		if(!sendReq)
		{
			HttpRequest request = HttpRequest.createInstance(typeof(MDungeonOperation));
			request.HandleMessage = handleHttpMessage;
			MDungeonOperation msg = request.RequestData as MDungeonOperation;
			msg.OpType = MDungeonOperationConstants.GET_DUMGEON_INFO;
			msg.CityId = cityCtrl.data.Id_I;
			msg.DungeonId = dungeonCtrl.data.Id_I;
			msg.UseDiamond = useDiamond;
			HttpTransport.Instance.post(request);
			sendReq = true;
		}
	}
	
	private void handleHttpMessage(IRequest req)
	{
		sendReq = false;
		MDungeonOperation msg = MessageUtil.getResponseData(req) as MDungeonOperation;
		DCity resCity = msg.ResCity;
		if(resCity != null)
		{
			resCity = K0Util.instance.updatePlayerData(resCity) as DCity;
			cityCtrl.setData(resCity);
			UIMainController tempCtrl = cityCtrl.mainUIObject.GetComponent<UIMainController>();
			tempCtrl.updateCoinLabel(msg.ResPlayerProfile);
		}
		DDungeon resDungeon = msg.ResDungeon;
		if(resDungeon != null)
		{
			// isFriendHome picks the list: F-DungeonList while viewing a friend's home,
			// DungeonList otherwise.
			bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
			if(!isFriendHome)
			{
				resDungeon = K0Util.instance.updatePlayerData("DungeonList",msg.ResDungeon) as DDungeon;
			}
			else
			{
				resDungeon = K0Util.instance.updatePlayerData("F-DungeonList",msg.ResDungeon) as DDungeon;
			}
			dungeonCtrl.setData(resDungeon);
		}
		
		//真实消息触发
		K0Util.instance.checkMessageExtension(msg);
		
		finish();
		AudioManager.instance.playSound("finish_dm_unlock",dungeonCtrl.gameObject);
	}
	
}
