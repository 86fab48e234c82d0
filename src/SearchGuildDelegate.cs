/*
 * Searches for a guild by the name typed in guildName and opens a result panel. Update enables the
 * search button only while the input holds text, and onClick repeats that check, pushing a
 * COMMON_ERROR event instead of a request when empty. The reply either reports no guild or pushes
 * a PopUI for "UIGuildsousuo-1" with the guild and its guardian in a parameter dictionary.
 */
using UnityEngine;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using LitJson;
using FennoDex.Application;
using com.message.thrift.city;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using System.Collections.Generic;

public class SearchGuildDelegate : UIDelegate {
	
	public UIInput guildName;
	public UIButton searchButton;
    public SearchGuildDelegate()
    {

    }

    public void onClick(GameObject gameObj)
    {
		// Null and empty both count as no name; whitespace-only text passes this check.
		if(this.guildName.value==null||this.guildName.value.Equals(string.Empty))
		{
			GameEvent ge1 = LuaUtil.createGameEvent (FrameworkEventType.COMMON_ERROR);
			ge1.Param.Add ("message", "ui.confirm.error.noGuildName");
			EventManager.Instance.pushEvent (ge1, FennoDexApplication.Instance.gameObject);
			return;
		}
		
		HttpRequest request = HttpRequest.createInstance(typeof(MGuildOperation));
        
        request.HandleMessage = handleMessage;
        MGuildOperation gop = request.RequestData as MGuildOperation;
        gop.OpType = MGuildOperationConstants.FIND_GUILD;
		gop.GuildName = this.guildName.value;

        HttpTransport.Instance.post(request);
		UIManager.waiting.show();
    }

    void handleMessage(IRequest req)
    {
        var rep = req.getResponseData() as MGuildOperation;

		// A null Guild in the reply means no match.
		if(rep.Guild==null)
		{
			GameEvent ge1 = LuaUtil.createGameEvent (FrameworkEventType.COMMON_ERROR);
			ge1.Param.Add ("message", "ui.confirm.error.noGuild");
			EventManager.Instance.pushEvent (ge1, FennoDexApplication.Instance.gameObject);
		}else{
			GameEvent ge = LuaUtil.createGameEvent ("Game.PopUI");
			ge.Param.Add ("uiName","UIGuildsousuo-1");
			ge.Param.Add ("bundleName", "Home");
			// Guild and guardian travel together under "param" in one dictionary.
			Dictionary<string, object> dict = new Dictionary<string, object>();
			dict.Add( "guild", rep.Guild);
			dict.Add( "guardian", rep.ResGuardian );
			ge.Param.Add ("param",dict);
			EventManager.Instance.pushEvent (ge, FennoDexApplication.Instance.gameObject);
		}
		
		// Runs on both branches, after either event is pushed.
		K0Util.instance.checkMessageExtension (rep);
		
		UIManager.waiting.hide();
    }
	
	void Update()
	{
		// Checked every frame, so the button follows the input as the player types or clears it.
		if(this.guildName.value==null||this.guildName.value.Equals(string.Empty))
		{
			this.searchButton.isEnabled=false;
		}else{
			this.searchButton.isEnabled=true;
		}
	}
}
