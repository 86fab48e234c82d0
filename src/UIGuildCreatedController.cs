/*
 * Shows a newly created guild. `init` posts a guild operation carrying only the player's `GuildId`
 * and shows the waiting indicator. The callback stores the returned guild, fills its name and
 * announcement, and hides the indicator.
 */
using UnityEngine;
using com.model.thrift.game;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using FennoDex.Network.Http;
using com.message.thrift.city;

/// <summary>
/// 公会创建成功
/// </summary>
public class UIGuildCreatedController : UIController {

	public DGuild guild { get; private set; }
	public UILabel guildName;
	public UILabel announcement;

	public override void init( object param ) {
		DPlayerProfile profile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		HttpRequest req = HttpRequest.createInstance( typeof( MGuildOperation ) );
		req.HandleMessage = new RequestCallback ( handleMessage );
		MGuildOperation msg = req.RequestData as MGuildOperation;
		msg.GuildId = profile.GuildId;
		HttpTransport.Instance.post( req );
		UIManager.waiting.show();
	}

	private void handleMessage( IRequest req ) {
		MGuildOperation msg = MessageUtil.getResponseData( req ) as MGuildOperation;
		// Without a guild in the response, the labels and `guild` stay unchanged, but the waiting
		// indicator is still hidden.
		if( msg.Guild != null ) {
			guild = msg.Guild;
			guildName.text = msg.Guild.Name_K;
			announcement.text = msg.Guild.Announcement;
		}
		UIManager.waiting.hide();
	}
}
