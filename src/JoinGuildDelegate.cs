/*
 * Sends a join application for the guild in one list row: the click posts APPLY_JOIN with that
 * guild's id and the player's id. The reply keeps the row's join button disabled and handles
 * message extensions; player data is not updated here.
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

public class JoinGuildDelegate : UIDelegate {

	public UIGuildItemController uiRootCtrl;

    public JoinGuildDelegate()
    {

    }

    public void onClick(GameObject obj)
	{
		DPlayerProfile dp = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		
		HttpRequest request = HttpRequest.createInstance(typeof(MGuildOperation));
		
		request.HandleMessage = handleMessage;
		MGuildOperation gop = request.RequestData as MGuildOperation;
		gop.OpType = MGuildOperationConstants.APPLY_JOIN;
		gop.GuildId = this.uiRootCtrl.guildData.Id_I;
		gop.PlayerId = dp.Id_I;
		
		HttpTransport.Instance.post(request);

		// Disabling the clicked button at once blocks a second application while the request is
		// pending.
		obj.GetComponent<UIButton> ().isEnabled = false;
		
		UIManager.waiting.show();
	}

	void handleMessage(IRequest req)
	{
		var rep = req.getResponseData() as MGuildOperation;

		this.uiRootCtrl.joinButton.isEnabled = false;
		
		K0Util.instance.checkMessageExtension(rep);
		
		UIManager.waiting.hide();
	}
}
