/*
 * Changes a guild member's rank: the click posts CHANGE_RANK for the row's member with the acting
 * player's id and Rank 1, where RaiseRankDelegate sends -1. The reply redraws the row from the
 * returned member and stores the updated guild under "DGuild".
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

public class ReduceRankDelegate : UIDelegate {
	
	public UIGuildMemberItemController uiRootCtrl;
	
	private DGuildMember member;

    public ReduceRankDelegate()
    {

    }

    public void onClick(GameObject obj)
	{
		DPlayerProfile dp = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		
		member = this.uiRootCtrl.member;
		
		HttpRequest request = HttpRequest.createInstance(typeof(MGuildOperation));
		
		request.HandleMessage = handleMessage;
		MGuildOperation gop = request.RequestData as MGuildOperation;
		gop.OpType = MGuildOperationConstants.CHANGE_RANK;
		gop.PlayerId = dp.Id_I;
		gop.MemberId = member.Id_I;
		gop.GuildId = member.GuildId;
		gop.Rank = 1;

		HttpTransport.Instance.post(request);
		
		UIManager.waiting.show();
	}

	void handleMessage(IRequest req)
	{
		var rep = req.getResponseData() as MGuildOperation;

		// The row is redrawn from the reply's member, so it shows the rank the server returned.
		this.uiRootCtrl.setData (rep.ResMember,false);

		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "DGuild", rep.Guild);

		K0Util.instance.checkMessageExtension(rep);
		
		UIManager.waiting.hide();
	}
}
