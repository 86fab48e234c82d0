/*
 * Sends a friend point to the friend of the bound list item as a type 0 mail with empty content,
 * and closes all popped UI when the server answers. onClick builds the DMail from the player's own
 * profile and posts it as an MMail SEND_MAIL request. handleMessage closes the UI and hides the
 * waiting overlay.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;
using FennoDex.Network.Http;
using FennoDex.Application;
using LitJson;
using FennoDex.UI;
using FennoDex.Action;
using FennoDex;
using FennoDex.Util;
using FennoDex.Event;
using com.model.bean.game.spec;
using com.model.thrift.game;


public class SendFriendPointDelegate : UIDelegate
{

	public UIFriendListItemController friendItemCtrl;
	private string friendId;
	/// <summary>
	/// The same list object is assigned as Materials on every mail this instance sends.
	/// </summary>
	private System.Collections.Generic.List<string> materials = new System.Collections.Generic.List<string>();
	public void onClick (GameObject obj)
	{
		friendId = friendItemCtrl.playerData.Id_I;

		DPlayerProfile dPlayerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		
		HttpRequest req = HttpRequest.createInstance (typeof(MMail));
		
		
		System.Collections.Generic.List<long> material_1 = new System.Collections.Generic.List<long>();
		System.Collections.Generic.List<long> material_2 = new System.Collections.Generic.List<long>();
		material_2.Add(0);
		material_2.Add(0);
		material_2.Add(0);
		material_1.Add(2);
		material_1.Add(50);
		req.HandleMessage = new RequestCallback(handleMessage);
		// The mail's id and time are sent empty. The sender's nickname and owner id come from the
		// DPlayerProfile stored in the application variables.
		DMail dMail = new DMail();
		dMail.Id_I = string.Empty;
		dMail.GetMailPlayerId = friendId;
		dMail.MailContent = string.Empty;
		dMail.NickName_K = dPlayerProfile.NickName_K;
		dMail.OwnerId_K = dPlayerProfile.Id_I;
		dMail.Time = string.Empty;
		dMail.Type = 0;
		dMail.HaveRead = false;
		dMail.Materials = materials;
		

		
		
		
		
		MMail mMail = req.RequestData as MMail;
		mMail.OpType=MMailConstants.SEND_MAIL;
		mMail.PlayerId  = friendId;
		mMail.SendMail = dMail;
		
		HttpTransport.Instance.post (req);
		
		UIManager.waiting.show();
		
	}
	
	private void handleMessage (IRequest req)
	{
		object obj = MessageUtil.getResponseData (req);
		
		// The reply to an MMail request is an MMail: replies are matched to requests by type name.
		MMail mf = obj as MMail;
		
		UIManager.Instance.popAllUI();
		
		UIManager.waiting.hide();
	}
		


	
}
