/*
 * Sends a friend request from the friend info panel as a type 1 mail, unless the target's friend
 * list count has reached the limit for the sender's level. The limit is FiredNum from the IPlayer
 * spec, looked up by the level as a string. Reaching the limit raises a Game.requestFriend.field
 * event on the panel instead of a request. When the server answers, the button at index 1 of the
 * panel's state array is disabled.
 */
using UnityEngine;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Application;
using LitJson;
using FennoDex.UI;
using FennoDex.Action;
using FennoDex;
using FennoDex.Util;
using FennoDex.Event;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Delegate;

public class SendFriendRequestFormChatDelegate : UIDelegate
{
	
	public UIFriendInfoController RecCtrl;
	private string friendId;
	private System.Collections.Generic.List<string> materials = new System.Collections.Generic.List<string>();
	public void onClick (GameObject obj)
	{
		friendId = RecCtrl.friendData.Id_I;
		
		DPlayerProfile dPlayerProfile = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		
		JsonData config = FennoDexApplication.Instance.Config ["string"] as JsonData;
		
		IPlayer player = FennoDexApplication.getSpecItem<IPlayer> (dPlayerProfile.Level_K.ToString ());
		// A count equal to FiredNum already blocks the request.
		if (RecCtrl.friendData.PlayerList.Count >= player.FiredNum) {
			GameEvent evt = LuaUtil.createGameEvent ("Game.requestFriend.field");
			EventManager.Instance.pushEventAndExcute (evt, RecCtrl.gameObject);
			
		} else {
			
			HttpRequest req = HttpRequest.createInstance (typeof(MMail));
			
			req.HandleMessage = new RequestCallback (handleMessage);
			DMail dMail = new DMail ();
			dMail.Id_I = string.Empty;
			dMail.GetMailPlayerId = friendId;
			// The mail carries the sender's nickname followed by the localized ui.mail.IsAddFriend
			// text, and a face of "kingdom-" plus the sender's kingdom image, for example
			// "kingdom-3".
			dMail.MailContent = dPlayerProfile.NickName_K + JsonUtil.getString ("ui.mail.IsAddFriend");
			dMail.NickName_K = dPlayerProfile.NickName_K;
			dMail.OwnerId_K = dPlayerProfile.Id_I;
			dMail.Time = string.Empty;
			dMail.Type = 1;
			dMail.HaveRead = false;
			dMail.Materials = materials;
			
			DKingdom dKingdom = FennoDexApplication.Instance.Variables ["DKingdom"] as DKingdom;

			string face = "kingdom-" + dKingdom.KingdomImage.ToString ();
			dMail.Face = face;
			
			MMail mMail = req.RequestData as MMail;
			mMail.OpType = MMailConstants.SEND_MAIL;
			mMail.PlayerId = friendId;
			mMail.SendMail = dMail;
			
			HttpTransport.Instance.post (req);
			
			UIManager.waiting.show ();
		}
		
	}
	
	private void handleMessage (IRequest req)
	{
		object obj = MessageUtil.getResponseData (req);
		
		MSocialOperation mf = obj as MSocialOperation;
		
		RecCtrl.state [1].GetComponent<UIButton> ().isEnabled = false;
		UIManager.waiting.hide ();
		
	}

	
	
}
