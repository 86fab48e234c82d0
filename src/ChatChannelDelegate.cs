/*
 * Switches the chat channel from the toggle that was clicked. Toggle1-2 selects the guild channel,
 * and any other name selects world.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.UI;

public class ChatChannelDelegate :UIDelegate
{
	public UIToggle[] toggle;
	public void onClick(GameObject obj)
	{
		if (obj.name == "Toggle1-2") {
			DGuildMember guildMemberData = FennoDexApplication.Instance.Variables ["DGuildMember"] as DGuildMember;
			// A player with an empty GuildId cannot use guild chat. The toggles are switched back
			// to the first one and an error is shown.
			if(guildMemberData.GuildId == string.Empty){
				toggle[0].value = true;
				toggle[1].value = false;
				UIManager.Instance.popErrorDlg("ui.guild.notalk");
			}else{
				UIChatController.Instance.curChannel = "guild";
			}
		} else {
			UIChatController.Instance.curChannel = "world";
		}
	}
}
