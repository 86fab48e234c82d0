/*
 * Requests random arena enemies from the server and switches to the PvP scene when the reply
 * arrives. The reply's extra arena entries are merged into the ten-enemy list, sorted by Ranking_K
 * and stored with the player's own arena record. Any enemy king list is stored as well, before the
 * scene switch event is pushed.
 */
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Resource;
using UnityEngine;
using System;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Util;
using FennoDex.Network.Tcp;
using LitJson;
using FennoDex.Application;

public class OpenPvpAction: FrameAction {

	public OpenPvpAction() {
	}

	public override void execute(IEvent e)
	{
		base.execute(e);
		HttpRequest req = HttpRequest.createInstance(typeof(MArenaOperation));
		req.HandleMessage = this.handleHttpMessage;
		MArenaOperation message = req.RequestData as MArenaOperation;
		message.OpType = MArenaOperationConstants.RANDOM_ENEMY;
		HttpTransport.Instance.post(req);
		UIManager.waiting.show();
		// The action finishes right after posting; the scene switch happens later in
		// handleHttpMessage.
		finish();
	}
	private void handleHttpMessage(IRequest req) {
		MArenaOperation res = MessageUtil.getResponseData(req) as MArenaOperation;
		// Entries from ReArenaList are appended to TenArenaList, so the stored list holds both.
		if(res.ReArenaList != null ){
			foreach(com.model.thrift.game.DArena eachArena in res.ReArenaList){
					res.TenArenaList.Add(eachArena);
			}
			// Sorted by Ranking_K in descending order.
			res.TenArenaList.Sort(comPare);
			LuaUtil.setValueWithKeyToDictionary<string>(FennoDexApplication.Instance.Variables, "RandEnemyList", res.TenArenaList);
			//此处为了消除错误而为个人添加了记录战斗记录的变量
			LuaUtil.setValueWithKeyToDictionary<string>(FennoDexApplication.Instance.Variables, "selfArena", res.ReArena);
		}
		if( res.EnemyKingList != null ){
			LuaUtil.setValueWithKeyToDictionary<string>(FennoDexApplication.Instance.Variables, "EnemyKingList", res.EnemyKingList);
		}

		// The scene switch is pushed even when neither list came back.
		GameEvent evt = LuaUtil.createGameEvent("Game.SwitchScene");
		evt.Param.Add("sceneName", "PvpScene");
		EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
		K0Util.instance.checkMessageExtension(res);
		UIManager.waiting.hide();
	}

	/// <summary>
	/// Descending order: Ranking_K 10 against 3 returns -1, so the higher ranking is placed first.
	/// </summary>
	private int comPare(com.model.thrift.game.DArena left,com.model.thrift.game.DArena right){
		if(left.Ranking_K>right.Ranking_K){
			return -1;
		}else if(left.Ranking_K<right.Ranking_K){
			return 1;
		}
		return 0;
	}
}
