/*
 * Posts a SIGN_IN guild operation for the guild shown by uiRootCtrl, then updates player data from
 * the returned member and leaves the sign-in button disabled.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using UnityEngine;
using com.message.thrift.city;
using com.model.thrift.game;

public class GuildSignInDelegate : UIDelegate
{
	public UIGuildSignInController uiRootCtrl;
	
	public void onClick (GameObject obj)
	{
		var req = HttpRequest.createInstance (typeof(MGuildOperation));
		
		req.HandleMessage = handleMessage;
		var tmpGop = req.RequestData as MGuildOperation;
		tmpGop.OpType = MGuildOperationConstants.SIGN_IN;
		tmpGop.GuildId = uiRootCtrl.guildData.Id_I;
		HttpTransport.Instance.post (req);

		// The clicked button is disabled at once so repeated clicks send no second request while
		// waiting.
		obj.GetComponent<UIButton>().isEnabled=false;
				
		UIManager.waiting.show ();
	}
	
	void handleMessage (IRequest req)
	{
		var rep = req.getResponseData () as MGuildOperation;

		// common process
		K0Util.instance.updatePlayerData(rep.ResMember);
		
		// Disabled again through the controller's own reference once the reply arrives.
		this.uiRootCtrl.signInButton.isEnabled=false;
		K0Util.instance.checkMessageExtension (rep);
		
		UIManager.waiting.hide ();
	}
}
