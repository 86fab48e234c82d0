/*
 * Accepts the applicant that the parent guild controller currently holds. A click sends an
 * ACCEPT_APPLY guild operation and shows the waiting indicator. The reply handler adds the
 * returned member to the roster, stores the returned guild as the shared "DGuild" variable and
 * updates the parent's state. It then hides the indicator.
 */
using UnityEngine;

using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.model.thrift.game;
using com.model.bean.game;
using com.model.bean.game.spec;
using com.message.thrift.city;
using FennoDex.Delegate;


public class AcceptApplicantDelegate : UIDelegate
{
		
		public UIGuildAdultController uiRootCtrl;
		private DGuildMember member;
	
		public void onClick (GameObject obj)
		{
				// The member is read at click time, so the request uses whichever applicant the
				// parent controller holds at that moment.
				member = uiRootCtrl.member;
				DGuild guild = FennoDexApplication.Instance.Variables ["DGuild"] as DGuild;
				HttpRequest req = HttpRequest.createInstance (typeof(MGuildOperation));
				req.HandleMessage = handleMessage;
				MGuildOperation data = req.RequestData as MGuildOperation;
				data.OpType = MGuildOperationConstants.ACCEPT_APPLY;
				data.GuildId = guild.Id_I;
				data.PlayerId = member.Id_I;
				data.MemberId = member.Id_I;
				HttpTransport.Instance.post (req);
				UIManager.waiting.show ();
		}

		private void handleMessage (IRequest req)
		{
				MGuildOperation res = MessageUtil.getResponseData (req) as MGuildOperation;
				// The member object comes from the server reply, not from the one read at click
				// time.
				uiRootCtrl.uirootctrl.createNewMember (res.ResMember);
				LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "DGuild", res.Guild);
				uiRootCtrl.setState (true);
				K0Util.instance.checkMessageExtension (res);
				UIManager.waiting.hide ();
		}

		
}
