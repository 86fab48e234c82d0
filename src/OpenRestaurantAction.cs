/*
 * Opens the king scene, fetching a list of enemy kings first if none is cached yet. execute checks
 * the shared Variables dictionary for "RandEnemyKings": if the key is present it goes straight to
 * enterKingScene, otherwise randEnemyKings posts a kingdom competition-matching request and shows
 * the waiting indicator. The response handler caches the enemy list, sorted by fighting strength,
 * together with the VIP levels. It then calls enterKingScene whether or not a list came back.
 * enterKingScene switches scenes only when the player's Level_K exceeds the global KingTable
 * value, and otherwise pushes a common error.
 */
using UnityEngine;
using System.Collections.Generic;

using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Action;


using FennoDex.Application;

using com.model.thrift.game;
using com.model.bean.game;
using com.message.thrift.city;
using com.model.thrift.@global;


using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using com.model.bean.game.spec;




public class OpenRestaurantAction:FrameAction
{
	public GameObject root;
	
	public OpenRestaurantAction()
	{
	}
	
	public override void execute(IEvent e)
	{
		// The cached key works as a flag: once a response with an enemy list has been stored,
		// later opens skip the network request.
		if( FennoDexApplication.Instance.Variables.ContainsKey("RandEnemyKings") )
			enterKingScene();
		else
			randEnemyKings();
	}

	
	private void enterKingScene()
	{
		DPlayerProfile player = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		DGlobalProfile profile = FennoDexApplication.Instance.Variables["DGlobalProfile"] as DGlobalProfile;
		
		// The check is strictly greater: with KingTable 10, a Level_K of 10 gets the error and a
		// Level_K of 11 enters the scene.
		if( player.Level_K > profile.KingTable )
		{
			GameEvent evt = LuaUtil.createGameEvent("Game.SwitchScene");
			evt.Param.Add("sceneName", "KingScene");
			EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
		
		}
		else
		{
			GameEvent evt = LuaUtil.createGameEvent(FrameworkEventType.COMMON_ERROR);
			evt.Param.Add("message", "ui.building.carriage.error");
			EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
		}
	}
	
	private void randEnemyKings()
	{
		DKingdom player = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;

		// The response arrives later through handleHttpMessage, which also hides the waiting
		// indicator shown below.
		HttpRequest req = HttpRequest.createInstance(typeof(MKingdomOperation));
		req.HandleMessage = this.handleHttpMessage;
		MKingdomOperation data = req.RequestData as MKingdomOperation;
		data.OpType = MKingdomOperationConstants.COMPETITION_MATCHING;
		data.MatchingType = "2";
	
		HttpTransport.Instance.post(req);
		
		UIManager.waiting.show();
	}
	
	private void handleHttpMessage(IRequest req)
	{
		MKingdomOperation service = MessageUtil.getResponseData(req) as MKingdomOperation;
		// When ResEnemyKings is null nothing is cached, so the next execute sends the request
		// again.
		if( service.ResEnemyKings != null )
		{
			List<DKingdom> kList = service.ResEnemyKings;
			// Sorts the response list in place, lowest KingFighting first.
			kList.Sort(this.ListCompare);
			
			LuaUtil.setValueWithStringKeyToDictionary( FennoDexApplication.Instance.Variables, "RandEnemyKings", kList );
			LuaUtil.setValueWithStringKeyToDictionary( FennoDexApplication.Instance.Variables, "RandEnemyVips", service.ResVipLvList );
		}

		enterKingScene();
	
		K0Util.instance.checkMessageExtension(service);

		UIManager.waiting.hide();
	}
	
	
	/// <summary>
	/// Orders by KingFighting ascending. Equal values compare as 0, and List.Sort is not stable, so
	/// kings with equal values may end up in any order.
	/// </summary>
	protected int ListCompare(DKingdom  left , DKingdom right)
	{
		if(left.KingFighting > right.KingFighting)
			return 1;
		else if(left.KingFighting < right.KingFighting)
			return -1;
		else
			return 0;
	}
}
