/*
 * Sends the typed chat text to the world or guild channel and adds the messages the server returns
 * to the matching chat table. onClick checks and strips the text, posts an MChatOperation and
 * clears the input. handleHttpMessage passes each non-null reply list to ToTable1 and repositions
 * its UITable. ToTable1 builds one chat item for each message not yet shown.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;
using FennoDex.Network.Http;
using FennoDex.Application;
using LitJson;
using FennoDex.UI;
using FennoDex.Action;
using FennoDex;
using FennoDex.Util;
using FennoDex.Event;
using com.model.bean.game.spec;
using com.model.thrift.game;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;



public class SendChatDelegate : UIDelegate
{
	public UILabel chatToWorld;
	public GameObject talkChatItem;
	public UIInput input;
	
	int instanceNumworld;
	int instanceNumguild;
	
	public void onClick(GameObject obj){
		DPlayerProfile dPlayerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		DKingdom dKingdom = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
		JsonData config = FennoDexApplication.Instance.Config["string"] as JsonData;
		string text = chatToWorld.text;
		text = LuaUtil.stringtLegality(text);
		
		// Every run of whitespace is removed, not just trimmed, so "hi  there " is sent as
		// "hithere" and text made only of spaces becomes empty.
		Regex regex = new Regex ("\\s{1,}",RegexOptions.IgnoreCase);
		text = regex.Replace (text, string.Empty);
		
		// Sending is refused with an error when the stripped text is empty or when the input
		// label's color is not white.
		if ((!input.isSelected && text == string.Empty)||(text==string.Empty||input.label.color != Color.white)) {
			UIManager.Instance.popErrorDlg ("ui.word.isnull");
			return;
		}
		// UIChatController.changeContrlSend decides whether a send may go ahead; a false result
		// ends the click without a request.
		if(!UIChatController.Instance.changeContrlSend(true)){
			return;
		}
		
		//发送世界聊天
		HttpRequest req = HttpRequest.createInstance (typeof(MChatOperation));
		req.HandleMessage = new RequestCallback (handleHttpMessage);
		
		MChatOperation mplayerc = req.RequestData as MChatOperation;
		// Any channel other than "world" is sent as guild chat.
		if(UIChatController.Instance.curChannel == "world"){
			mplayerc.OpType=MChatOperationConstants.SEND_WORLD_CHAT;
		}else{
			mplayerc.OpType=MChatOperationConstants.SEND_GUILD_CHAT;
		}
		
		mplayerc.ChatContent=text;
		
		mplayerc.KingHead=dKingdom.KingdomImage.ToString ();
		HttpTransport.Instance.post (req);
		
		chatToWorld.GetComponent<UIInput>().value = string.Empty;
		
	}
	
	
	private void handleHttpMessage (IRequest req)
	{
		object obj = MessageUtil.getResponseData (req);
		
		MChatOperation mplayer = obj as MChatOperation;
		if (mplayer.ResChatWorldList != null) {
			if (mplayer.ResChatWorldList.Count != 0) {
				ToTable1(mplayer.ResChatWorldList,UIChatController.Instance.chatList,UIChatController.Instance.ObjList,UIChatController.Instance.tableTrans,instanceNumworld);
			}
			UIChatController.Instance.tableTrans.gameObject.GetComponent<UITable>().Reposition();
		}
		
		if (mplayer.ResChatGuildList != null) {
			
			if (mplayer.ResChatGuildList.Count != 0) {
				ToTable1(mplayer.ResChatGuildList,UIChatController.Instance.guildChatList,UIChatController.Instance.guildObjList,UIChatController.Instance.guildtableTrans,instanceNumguild);
				
			}
			
			UIChatController.Instance.guildtableTrans.gameObject.GetComponent<UITable>().Reposition();
		}
		
	}
	
	private void ToTable1(List<DChat> chatLit, List<DChat> mainUIChatList, List<GameObject> chatObjList, Transform tableTrans, int instanceNum)
	{
		// Sorting by creation time lets the last message already on screen be found by id, and
		// items are created from the position after it. If the last shown id sits at index 2 of 5
		// sorted replies, only indexes 3 and 4 are added. When that id is not found, creation
		// starts at the instanceNum passed in.
		chatLit.Sort ((DChat left, DChat right) => {
			return left.ChatCreateTime.CompareTo(right.ChatCreateTime);
		});
		if (mainUIChatList.Count != 0) {
			DChat chat = mainUIChatList [mainUIChatList.Count - 1];
			for (int i=0; i<chatLit.Count; i++) {
				if (chat.Id_I.Equals (chatLit [i].Id_I)) {
					instanceNum = i + 1;
				}
			}
		}
		
		for (int i=instanceNum; i<chatLit.Count; i++) {
			DChat item = chatLit [i];
			GameObject worldChatObj = UnityEngine.Object.Instantiate (talkChatItem) as GameObject;
			LuaUtil.initGameObject (worldChatObj, tableTrans, string.Empty);
			UITalkChatItemController tcc = worldChatObj.GetComponent<UITalkChatItemController> ();
			
			tcc.setData (item);
			chatObjList.Add (worldChatObj);
			mainUIChatList.Add(item);

		}
	}
	
}
