/*
 * Asks the server for chat info about the sender of a clicked chat item, then opens the global
 * UIFriendMessage panel with the returned friend in chat mode.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using com.message.thrift.city;
using com.model.thrift.game;
using TELROLIX.Native;
using FennoDex.Event;

public class ShowChatInfoDelegate : UIDelegate {

	public UITalkChatItemController uiRootCtrl = null;
	
	public void onClick(GameObject obj){
		
		HttpRequest req = HttpRequest.createInstance(typeof(MChatOperation));
		req.HandleMessage = handleHttpMessage;
		
		MChatOperation reqData =  req.RequestData as MChatOperation;
		reqData.OpType = MChatOperationConstants.GET_CHATINFO;
		// The ReceiverId of the request is the clicked message's SenderId.
		reqData.ReceiverId = uiRootCtrl.chatData.SenderId;

		HttpTransport.Instance.post(req);
	}
	
	/// <summary>
	/// Runs when the reply arrives and passes ResFriend and type "chat" to the panel through a
	/// Game.PopUI event. No waiting indicator is used.
	/// </summary>
	private void handleHttpMessage(IRequest req){
		
		MChatOperation resData = MessageUtil.getResponseData(req) as MChatOperation;
		
		GameEvent eve = LuaUtil.createGameEvent("Game.PopUI");
		eve.Param.Add("uiName","UIFriendMessage");
		eve.Param.Add("bundleName","Global");
		
		Dictionary<string,object> param = new Dictionary<string,object>();
		param.Add("friend", resData.ResFriend);
		param.Add("type", "chat");
		eve.Param.Add("param",param);
		EventManager.Instance.pushEvent(eve,FennoDexApplication.Instance.gameObject);
	}
}
