/*
 * Refuses a guild applicant: the click takes the member from the applicant row and posts
 * REFUSE_APPLY with the acting player's id and that member's id. The reply removes the row from
 * the applicant grid, stores the updated guild under "DGuild" and handles message extensions, with
 * the waiting indicator spanning the request.
 */
using UnityEngine;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;
using LitJson;
using FennoDex.Delegate;
using FennoDex.Util;
using com.model.thrift.game;
using com.message.thrift.city;
using FennoDex.UI;

public class RefuseApplicantDelegate : UIDelegate {

	public UIGuildAdultController uiRootCtrl;

	private DGuildMember member;

	public void onClick(GameObject obj)
	{
		// Stored in a field when clicked, so the request uses the row's member at that moment.
		member = uiRootCtrl.member;
		DPlayerProfile dp = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		
		HttpRequest request = HttpRequest.createInstance(typeof(MGuildOperation));
		
		request.HandleMessage = handleMessage;
		MGuildOperation gop = request.RequestData as MGuildOperation;
		gop.OpType = MGuildOperationConstants.REFUSE_APPLY;
		gop.PlayerId = dp.Id_I;
		gop.MemberId = member.Id_I;

		HttpTransport.Instance.post(request);
		UIManager.waiting.show();
	}

	void handleMessage(IRequest req)
	{
		var rep = req.getResponseData() as MGuildOperation;
		// The row is detached from the grid here, then destroyed.
		this.uiRootCtrl.uirootctrl.item4Trans.GetComponent<UIGrid>().RemoveChild(uiRootCtrl.transform);
		Destroy(uiRootCtrl.gameObject);
		
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "DGuild", rep.Guild);
		
		K0Util.instance.checkMessageExtension(rep);
		
		UIManager.waiting.hide();
	}
}
