/*
 * Sends a friend request to the enemy king shown in RecCtrl in the form of a mail. onClick builds
 * a type-1 mail from the player's profile and kingdom and posts it. The reply handler disables the
 * add-friend button, so the request cannot be sent again from that view.
 */
using System.Collections.Generic;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using UnityEngine;

public class SendKingFriendRequestDelegate : FennoDex.Delegate.UIDelegate
{
	public UIKingEnemyInfo RecCtrl;

	private string friendId;

	private List<string> materials = new List<string>();

	public SendKingFriendRequestDelegate()
	{
	}

	public void onClick(GameObject obj)
	{
		// friendId is stored on the delegate and serves both as the mail's recipient and as the
		// request's PlayerId.
		friendId = RecCtrl.enemy.Id_I;
		DPlayerProfile dPlayerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		JsonData jsonData = FennoDexApplication.Instance.Config["string"] as JsonData;
		HttpRequest httpRequest = HttpRequest.createInstance(typeof(MMail));
		httpRequest.HandleMessage = new RequestCallback(handleMessage);
		DMail dMail = new DMail();
		dMail.Id_I = string.Empty;
		dMail.GetMailPlayerId = friendId;
		// The mail text is the sender's nickname followed by the localized add-friend phrase.
		dMail.MailContent = dPlayerProfile.NickName_K + JsonUtil.getString("ui.mail.IsAddFriend", new object[0]);
		dMail.NickName_K = dPlayerProfile.NickName_K;
		dMail.OwnerId_K = dPlayerProfile.Id_I;
		dMail.Time = string.Empty;
		dMail.Type = 1;
		dMail.HaveRead = false;
		dMail.Materials = materials;
		DKingdom dKingdom = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
		// The mail face is the kingdom spec key built from the sender's kingdom image, as
		// "kingdom-" followed by the image value.
		string face = "kingdom-" + dKingdom.KingdomImage;
		dMail.Face = face;
		MMail mMail = httpRequest.RequestData as MMail;
		mMail.OpType = MMailConstants.SEND_MAIL;
		mMail.PlayerId = friendId;
		mMail.SendMail = dMail;
		HttpTransport.Instance.post(httpRequest);
		UIManager.waiting.show();
	}

	private void handleMessage(IRequest req)
	{
		MSocialOperation mSocialOperation = MessageUtil.getResponseData(req) as MSocialOperation;
		RecCtrl.addFriendButon.isEnabled = false;
		UIManager.waiting.hide();
	}
}
