/*
 * Sends a friend request to the player of the bound list item as a type 1 mail, unless the friend
 * limit for the player's level has been reached. The limit is FiredNum from the IPlayer spec,
 * keyed by the player's level as a string. Reaching the limit raises a Game.requestFriend.field
 * event instead of a request. When the server answers, the item's friendRequest button is
 * disabled.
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


public class SendFriendRequestDelegate : UIDelegate
{
	
	
	public UIFriendListItemController RecCtrl;
	private string friendId;
	private System.Collections.Generic.List<string> materials = new System.Collections.Generic.List<string>();
	public void onClick (GameObject obj)
	{
		friendId = RecCtrl.playerData.Id_I;
		
		DPlayerProfile dPlayerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;

		JsonData config = FennoDexApplication.Instance.Config["string"] as JsonData;
		
		IPlayer player = FennoDexApplication.getSpecItem<IPlayer> (dPlayerProfile.Level_K.ToString ());
		
		// The count compared is the PlayerList on the item's playerData. With a FiredNum of 20, a
		// list of 20 or more entries blocks the request.
		if (RecCtrl.playerData.PlayerList.Count >= player.FiredNum) {
			GameEvent evt = LuaUtil.createGameEvent ("Game.requestFriend.field");
			EventManager.Instance.pushEventAndExcute (evt, RecCtrl.gameObject);
			
		} else {
			

			HttpRequest req = HttpRequest.createInstance (typeof(MMail));
			
			
			req.HandleMessage = new RequestCallback(handleMessage);
			DMail dMail = new DMail();
			dMail.Id_I = string.Empty;
			dMail.GetMailPlayerId = friendId;
			// The content is the sender's nickname followed by the localized ui.mail.IsAddFriend
			// string. The face is "kingdom-" plus the sender's kingdom image.
			dMail.MailContent = dPlayerProfile.NickName_K+JsonUtil.getString("ui.mail.IsAddFriend");
			dMail.NickName_K = dPlayerProfile.NickName_K;
			dMail.OwnerId_K = dPlayerProfile.Id_I;
			dMail.Time = string.Empty;
			dMail.Type = 1;
			dMail.HaveRead = false;
			dMail.Materials = materials;
			
			DKingdom dKingdom = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
			string face = "kingdom-"+dKingdom.KingdomImage.ToString();
			dMail.Face = face;
			
			MMail mMail = req.RequestData as MMail;
			mMail.OpType=MMailConstants.SEND_MAIL;
			mMail.PlayerId  = friendId;
			mMail.SendMail = dMail;
			
			HttpTransport.Instance.post (req);
			
			UIManager.waiting.show();
		}
		
	}
	
	private void handleMessage (IRequest req)
	{
		object obj = MessageUtil.getResponseData (req);
		
		MSocialOperation mf = obj as MSocialOperation;
		
		RecCtrl.friendRequest.isEnabled = false;
		UIManager.waiting.hide();

	}

	
}
