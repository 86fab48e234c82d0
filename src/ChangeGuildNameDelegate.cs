/*
 * Opens the shared naming screen in the guild scene with type change_guild_name. This happens only
 * when the stored guild member's rank allows it.
 */
using UnityEngine;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using System.Collections.Generic;

public class ChangeGuildNameDelegate:UIDelegate
{
	public void onClick(GameObject obj)
	{
		DGuildMember member =FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
		// Only Rank 1 passes. Any other rank gets an error and no screen opens.
		if(member.Rank!=1)
		{
			UIManager.Instance.popErrorDlg("ui.guild.master.changeName");
			return;
		}
		Dictionary<string,object> data = new Dictionary<string, object>();
		data.Add("type","change_guild_name");
		UIManager.pushUI("GuildScene","UIKingName",data);
	}
}
