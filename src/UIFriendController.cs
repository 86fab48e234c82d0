/*
 * Click handlers for the friend screens, each sending one HTTP request and reacting in its
 * handleMessage callback. Each onClick fills the request, posts it through HttpTransport and shows
 * the waiting indicator. Each callback reads the response, updates shared state in
 * FennoDexApplication.Instance.Variables or the player data, changes the UI and hides the
 * indicator. BackHomeDelegate leaves a friend's home by loading the player's own city, clearing
 * the cached "F-" friend entries and switching to the Home scene. The other delegates send mail,
 * delete friends, search by nickname or switch the friend list tab.
 */
using UnityEngine;
using System.Collections.Generic;

using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Action;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;

using LitJson;

using com.message.thrift.city;
using com.model.bean.game.spec;

using com.model.thrift.game;
using com.model.bean;

public class BackHomeDelegate : UIDelegate {
	
	DPlayerProfile player;
	public void onClick(GameObject obj) 
	{
		// The request asks for the player's own city, using their own profile Id.
		player = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;

		HttpRequest request = HttpRequest.createInstance (typeof(MCityOperation));
		request.HandleMessage = handleMessage;
		MCityOperation mc = request.RequestData as MCityOperation;

		mc.OpType = MCityOperationConstants.GET_INFO;
		mc.Id = player.Id_I;

		HttpTransport.Instance.post (request);
		// The friend id is dropped as soon as the request is sent, before any response arrives.
		FennoDexApplication.Instance.Variables.Remove ("friendId");
		UIManager.waiting.show ();
	}

	private void handleMessage(IRequest req)
	{
		MCityOperation mc = MessageUtil.getResponseData(req) as MCityOperation;

		// If ResCity is missing, the method hides the waiting indicator and returns.
		if(mc.ResCity == null)
		{
			UIManager.waiting.hide ();
			return;
		}
		
		UIManager.Instance.pushFriendUI ();
		// Resets the home to the player's own state and removes the cached copies of the friend's
		// buildings, profile, heroes, city and dungeons.
		FennoDexApplication.Instance.Variables ["isFriendHome"] = false;
		FennoDexApplication.Instance.Variables ["DungeonList"] = mc.ResDungeonList;
		FennoDexApplication.Instance.Variables.Remove ("F-BuildingList");
		FennoDexApplication.Instance.Variables.Remove ("F-DPlayerProfile");
		FennoDexApplication.Instance.Variables.Remove ("F-HeroList");
		FennoDexApplication.Instance.Variables.Remove ("F-DCity");
		FennoDexApplication.Instance.Variables.Remove ("F-DungeonList");

		if(FennoDexApplication.Instance.Variables.ContainsKey("haveBoxDungeonLayer")) 
		{
			FennoDexApplication.Instance.Variables.Remove ("haveBoxDungeonLayer");
		}
		if(FennoDexApplication.Instance.Variables.ContainsKey("friendBoxLayer"))
		{
			FennoDexApplication.Instance.Variables.Remove ("friendBoxLayer");
		}

		// Restores the main UI to the player's own profile and the non-friend layout: touch
		// blocking off, bottom-left panel shown, back button hidden.
		UIMainController.Instance.playerProfileData = mc.ResPlayerProfile;
		UIMainController.Instance.isFriend = false;
		UIMainController.Instance.noTouch.SetActive (false);
		UIMainController.Instance.leftBottom.SetActive (true);
		UIMainController.Instance.back.SetActive (false);

		GameObject homeRoot = FennoDexApplication.Instance.Variables ["HomeRoot"] as GameObject;
		ActionProcessor homeAp = homeRoot.GetComponent<ActionProcessor> ();

		//切换回主场景，需要暂停当前场景的Action的执行
		homeAp.pause ();
		
		GameEvent e = LuaUtil.createGameEvent("Game.SwitchScene");
		e.Param.Add ("sceneName", "Home");
		// The scene switch is pushed to the application object and run straight away.
		EventManager.Instance.pushEventAndExcute (e, FennoDexApplication.Instance.gameObject);

		
		UIManager.waiting.hide ();
	}
}

public class ConfirmSendMailDelegate : UIDelegate 
{
	public UIFriendFindController friendFindCtrl;
	string friendId;
	public void onClick(GameObject obj)
	{
		// The recipient is the player currently shown on the find-friend screen.
		friendId = friendFindCtrl.playerData.Id_I;
		DPlayerProfile playprofile = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;

		HttpRequest request = HttpRequest.createInstance (typeof(MMail));
		request.HandleMessage = handleMessage;
		
		// A type 1 mail with empty id, content and time. Sender and nickname come from the
		// player's own profile.
		DMail mail = new DMail ();
		mail.Id_I = string.Empty;
		mail.GetMailPlayerId = friendId;
		mail.MailContent = string.Empty;
		mail.NickName_K = playprofile.NickName_K;
		mail.OwnerId_K = playprofile.Id_I;
		mail.Time = string.Empty;
		mail.Type = 1;
		mail.HaveRead = false;
		DKingdom kingdom = FennoDexApplication.Instance.Variables ["DKingdom"] as DKingdom;
		// The sender's face is built from the kingdom image, so a KingdomImage of 3 gives
		// "kingdom-3".
		string face = "kingdom-" + kingdom.KingdomImage.ToString();
		
        mail.Face = face;
		
		MMail sendMail = request.RequestData as MMail;
		sendMail.OpType = MMailConstants.SEND_MAIL;
		sendMail.PlayerId = friendId;
		sendMail.SendMail = mail;
		
		HttpTransport.Instance.post(request);
		UIManager.waiting.show ();
	}
	
	private void handleMessage(IRequest req)

	{
		// The response is not inspected. On any reply, one UI layer is popped and a dialog with
		// this string key is shown.
		MMail mail = MessageUtil.getResponseData(req) as MMail;
		
		UIManager.Instance.popUI (1, true);
		UIManager.Instance.popErrorDlg ("error.have send this request");
		UIManager.waiting.hide ();
	}
}

public class DeleteFriendDelegate : UIDelegate
{
	public UIFriendInfoController rootCtrl;
	public void onClick(GameObject obj)
	{
		HttpRequest request = HttpRequest.createInstance (typeof(MSocialOperation));
		request.HandleMessage = handleMessage;
		
		MSocialOperation ms = request.RequestData as MSocialOperation;
		ms.OpType = MSocialOperationConstants.DELETEFRIEND;
		ms.FriendPlayerId = rootCtrl.friendData.Id_I;
		HttpTransport.Instance.post(request);
		
		UIManager.waiting.show ();
	}
	
	void handleMessage(IRequest req)
	{
		MSocialOperation social = MessageUtil.getResponseData(req) as MSocialOperation;
		
		// The player data is refreshed from the returned profile. The deleted friend's id is then
		// stored under "deleteFriendId" for other code to read.
		K0Util.instance.updatePlayerData (social.PlayerProfile);
		
		LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "deleteFriendId", rootCtrl.friendData.Id_I);

		UIManager.Instance.popUI (1, true);
		
		UIManager.waiting.hide ();
	}
}

public class DeleteFriendFromFriendListDelegate : UIDelegate
{
	UIFriendListController uiRootCtrl;
	
	public UIMyFriendListItemController itemCtrl;
	
	public void onClick(GameObject obj)
	{
		// The list controller is captured at click time so that the response callback can update
		// it.
		uiRootCtrl = itemCtrl.uiRootCtrl;

		HttpRequest request = HttpRequest.createInstance (typeof(MSocialOperation));
		request.HandleMessage = handleMessage;
		
		MSocialOperation ms = request.RequestData as MSocialOperation;
		ms.OpType = MSocialOperationConstants.DELETEFRIEND;
		ms.FriendPlayerId = itemCtrl.playerData.Id_I;
		HttpTransport.Instance.post(request);
		
		UIManager.waiting.show ();
	}
	
	void handleMessage(IRequest req)
	{
		MSocialOperation social = MessageUtil.getResponseData(req) as MSocialOperation;
		
		// The row is removed from the local list by id, without reloading the whole list.
		uiRootCtrl.removeFriendFromFriendList (itemCtrl.playerData.Id_I);
		
		K0Util.instance.updatePlayerData (social.PlayerProfile);
		
		UIManager.waiting.hide ();
	}
}

public class FriendFindDelegate : UIDelegate
{
	string nickName;
	public UIFriendListController friendListCtrl;
	
	public UIFriendListController uiRootCtrl;
	
	public void onClick(GameObject obj)
	{
		nickName = friendListCtrl.friendId.value;
		// Searching for the player's own nickname returns without sending a request or showing the
		// waiting indicator.
		if (nickName == friendListCtrl.playerProfile.NickName_K) {
			return;
		}
		
		HttpRequest request = HttpRequest.createInstance (typeof(MSocialOperation));
		request.HandleMessage = handleMessage;
		
		MSocialOperation ms = request.RequestData as MSocialOperation;
		ms.OpType = MSocialOperationConstants.FINDFRIEND;
		ms.NickName = nickName;
		HttpTransport.Instance.post(request);
		
		UIManager.waiting.show ();
	}
	
	void handleMessage(IRequest req)
	{
		MSocialOperation social = MessageUtil.getResponseData(req) as MSocialOperation;
		// No player matched the nickname, so only the indicator is hidden.
		if (social.Friend == null) {
			UIManager.waiting.hide ();
			return;
		}

		// The found player already holds a friend request from this player.
		if (social.Friend.RequestFriendList.Count != 0 && social.Friend.RequestFriendList.Contains (friendListCtrl.playerProfile.Id_I)) {
			UIManager.Instance.popErrorDlg ("error.have send this request");
			UIManager.waiting.hide ();
			return;
		}

		// The found player already has this player as a friend.
		if(social.Friend.PlayerList.Count != 0 && social.Friend.PlayerList.Contains(friendListCtrl.playerProfile.Id_I))
		{
			UIManager.Instance.popErrorDlg ("ui.mail.message.byfreind");
			UIManager.waiting.hide ();
			return;
		}
		
		// A Game.PopUI event opens UIFriendFind on the home root, passing the found player and the
		// list controller as parameters.
		GameObject homeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		
		GameEvent ge = LuaUtil.createGameEvent("Game.PopUI");
		ge.Param.Add ("uiName", "UIFriendFind");
		ge.Param.Add ("bundleName", "Home");
		Dictionary<string,object> paramList = new Dictionary<string, object>();
		paramList.Add("playerData", social.Friend);
		paramList.Add("UICtrl", uiRootCtrl);
		ge.Param.Add("param",paramList);
		EventManager.Instance.pushEvent(ge,homeRoot);		
		
		UIManager.waiting.hide ();
	}
}

public class FriendListToggleDelegate : UIDelegate 
{
	public UIFriendListController uiRootCtrl;
	
	public void onClick (GameObject obj)
	{
		// The tab is chosen by the clicked object's tag. Tag "0" shows the player's own friends
		// and "1" shows recommended players. Any other tag leaves the list type unchanged.
		switch (obj.tag) 
		{
			case "0":
				uiRootCtrl.friendListType = UIFriendListController.FriendListType.FLT_OWN;
				break;
			case "1":
				uiRootCtrl.friendListType = UIFriendListController.FriendListType.FLT_RECOMMEND;
				break;
			case "2":
				break;
			default:
				break;
		}
	}
}
