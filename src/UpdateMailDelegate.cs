/*
 * Refreshes the mailbox by posting an MMail GET_MAIL_LIST request for the player's own id. The
 * waiting overlay stays up until the reply arrives.
 */
using UnityEngine;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Application;
using LitJson;
using FennoDex.UI;
using FennoDex.Action;
using FennoDex;
using FennoDex.Util;
using FennoDex.Event;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Delegate;



public class UpdateMailDelegate : UIDelegate
{
	public UIMailBoxController uiRootCtrl;
	
	public void onClick (GameObject obj)
	{
		DPlayerProfile dPlayerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		
		HttpRequest req = HttpRequest.createInstance (typeof(MMail));
		req.HandleMessage = new RequestCallback(handleMessage);
		
		MMail pReq = req.RequestData as MMail;
		pReq.OpType = MMailConstants.GET_MAIL_LIST;
		pReq.PlayerId = dPlayerProfile.Id_I;
		
		
		HttpTransport.Instance.post (req);
		
		UIManager.waiting.show();
	}
	
	private void handleMessage (IRequest req)
	{
		object obj = MessageUtil.getResponseData(req);
		
		MMail mMail = obj as MMail;
		
		// The reply's mail list replaces the controller's list before showMailList is called, and
		// the overlay is hidden only after that call.
		uiRootCtrl.mailList = mMail.MailList;
		uiRootCtrl.showMailList();
		
		UIManager.waiting.hide();
	}
}
