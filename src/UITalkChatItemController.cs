/*
 * Renders one chat message row, using NGUI color tags chosen by sender and channel type. setData
 * stores the message and colors the name, level and content differently for the local player. It
 * picks a channel color and localized channel label by Type 0 or 1, and shows the VIP level as one
 * or two digit sprites.
 */
using System;
using LitJson;
using FennoDex.Util;
using FennoDex.Loader;
using FennoDex.Application;
using com.model.thrift.game;
/// <summary>
/// 聊天滚动项Controller
/// </summary>
public class UITalkChatItemController : UIController
{

	public UILabel nameLabel;
	public UILabel contentLabel;
	public UILabel playerLv;
    public UILabel channel;
    public UISprite kuangSize;

	public UISprite[]      vipLv;
	public UITexture	   headTexture;
    public UnityEngine.GameObject headS;

	/// <summary>
	/// 聊天消息
	/// </summary>
	public DChat chatData { get; set; }

    /// <summary>
    /// 设置数据
    /// </summary>
	public void setData(DChat dChat)
	{
		chatData = dChat;
		JsonData stringData = FennoDexApplication.Instance.Config["string"] as JsonData;
		// 1.玩家名字赋值
		string namecolor = string.Empty;
		string contentcolor = string.Empty;
        string channelcolor = string.Empty;

        DPlayerProfile playerData = HomeController.getPlayerProfile(false);
        // The local player's messages use the same content color on every channel; for other
        // senders, a type other than 0 or 1 gets no content color prefix.
        if (dChat.SenderId == playerData.Id_I)
        {
            namecolor = "[38f7e3]";
            contentcolor = "[4be5d5]";
        }
        else
        {
            namecolor = "[ffffff]";
            if (chatData.Type == 0)
            {
                contentcolor = "[cf936c]";
            }
            else if (chatData.Type == 1)
            {
                contentcolor = "[00c552]";
            }
        }

        if (chatData.Type == 0)
        {
            channelcolor = "[ffaa00]";
        }
        else if (chatData.Type == 1)
        {
            channelcolor = "[00ff6c]";
        }



		nameLabel.text = namecolor + chatData.SenderName;
        contentLabel.text = contentcolor + chatData.ChatContent;
        playerLv.text = namecolor + "Lv." + chatData.SenderLv.ToString();

        channel.text = channelcolor + "[" + JsonUtil.getString("ui.chat.channel" + chatData.Type) + "]";
        
        // For example, VIP 12 sets the two sprites to digits 1 and 2, and VIP 7 hides the second
        // sprite and uses vipshuzi-7; a three-digit level shows only its first two digits.
        char[] vipLvList = chatData.SenderVipLv.ToString().ToCharArray();
        if (vipLvList.Length == 1)
        {
            vipLv[1].gameObject.SetActive(false);
            vipLv[0].spriteName = "vipshuzi-" + chatData.SenderVipLv.ToString();
        }
        else
        {
            vipLv[0].spriteName = "vipshuzi-" + vipLvList[0].ToString();
            vipLv[1].spriteName = "vipshuzi-" + vipLvList[1].ToString();
        }
	}
}
