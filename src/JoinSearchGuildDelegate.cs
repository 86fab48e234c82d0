/*
 * Applies to join the guild shown in the search result panel, posting APPLY_JOIN with that guild's
 * id and the player's id. Unlike the list-row join, the reply updates player data from the
 * returned member, and only the button disabled on click marks the application.
 */
using UnityEngine;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;
using LitJson;
using FennoDex.Util;
using FennoDex.Delegate;
using com.model.thrift.game;
using com.message.thrift.city;
using FennoDex.UI;

public class JoinSearchGuildDelegate : UIDelegate {

	public UIGuildSearchController uiRootCtrl;

    public JoinSearchGuildDelegate()
    {

    }

    public void onClick(GameObject obj)
	{
		DPlayerProfile dp = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		
		HttpRequest request = HttpRequest.createInstance(typeof(MGuildOperation));
		
		request.HandleMessage = handleMessage;
		MGuildOperation gop = request.RequestData as MGuildOperation;
		gop.OpType = MGuildOperationConstants.APPLY_JOIN;
		gop.GuildId = this.uiRootCtrl.guild.Id_I;
		gop.PlayerId = dp.Id_I;
		HttpTransport.Instance.post(request);

		// The reply does not re-enable this button, so it stays off after applying.
		obj.GetComponent<UIButton> ().isEnabled = false;
		
		UIManager.waiting.show();
	}

	void handleMessage(IRequest req)
	{
		var rep = req.getResponseData() as MGuildOperation;
		
		// common process
		K0Util.instance.updatePlayerData(rep.ResMember);
		
		K0Util.instance.checkMessageExtension(rep);
		
		UIManager.waiting.hide();
	}
}
