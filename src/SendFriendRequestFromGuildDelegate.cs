/*
 * Sends a friend request to a guild member as a mail. A click builds a DMail addressed to the
 * member shown in RecCtrl, using the local player's nickname, id and kingdom image, and posts it
 * as a SEND_MAIL operation. The reply handler updates a friend record when one is present, calls
 * privelege(false) on RecCtrl and hides the waiting indicator.
 */
using System;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Util;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Network.Http;
using System.Collections.Generic;
using FennoDex.Network.Http.Request;

public class SendFriendRequestFromGuildDelegate : UIDelegate
{
    public UIGuildMemberItemController RecCtrl;
    private string friendId;
    /// <summary>
    /// Nothing here adds to this list, so every mail sent by this delegate carries the same empty
    /// list.
    /// </summary>
    private List<string> materials = new List<string>();

    public override void onClick(UnityEngine.GameObject obj)
    {
        // friendId is read once per click and used both as the mail's recipient and as the
        // operation's PlayerId.
        friendId = RecCtrl.member.Id_I;
        DPlayerProfile profile = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
        LitJson.JsonData data = FennoDexApplication.Instance.Config ["string"] as LitJson.JsonData;
        HttpRequest req = HttpRequest.createInstance(typeof(MMail));
        req.HandleMessage = handleMessage;
        //发送邮件给好友
        DMail newMail = new DMail();
        newMail.Id_I = String.Empty;
        newMail.GetMailPlayerId = friendId;
        // The body is the sender's nickname followed by the localized ui.mail.IsAddFriend string.
        newMail.MailContent = profile.NickName_K + JsonUtil.getString("ui.mail.IsAddFriend");
        newMail.NickName_K = profile.NickName_K;
        newMail.OwnerId_K = profile.Id_I;
        newMail.Time = String.Empty;
        newMail.Type = 1;
        newMail.HaveRead = false;
        newMail.Materials = materials;
        DKingdom dKingdom = FennoDexApplication.Instance.Variables ["DKingdom"] as DKingdom;
        // For example, a kingdom image value of 3 gives the face "kingdom-3".
        string kingdomImage = "kingdom-" + dKingdom.KingdomImage.ToString();
        newMail.Face = kingdomImage;
        MMail mail = req.RequestData as MMail;
        mail.OpType = MMailConstants.SEND_MAIL;
        mail.PlayerId = friendId;
        mail.SendMail = newMail;
        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }


    void handleMessage(IRequest req)
    {
        // The reply to an MMail is an MMail (replies are matched to requests by type name), so it
        // carries no friend record; the social reply is read only if one ever comes.
        Thrift.Protocol.TBase reply = MessageUtil.getResponseData(req);
        MSocialOperation resMessage = reply as MSocialOperation;
        if (resMessage != null)
        {
            K0Util.instance.updatePlayerData(resMessage.Friend);
        }
        // This runs whether or not a friend record came back.
        RecCtrl.privelege(false);
        K0Util.instance.checkMessageExtension(reply);
        UIManager.waiting.hide();
    }
}
