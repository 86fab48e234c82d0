/*
 * Kicks a guild member after confirmation. The click shows a dialog whose callback posts
 * DELETE_MEMBER with the acting player, the row's member and a kick mail text. The reply removes
 * that row from the member grid, stores the updated guild, updates the manage controller's member
 * list and rewrites the member count label.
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

public class DeleteMemberDelegate : UIDelegate {

	public UIGuildMemberItemController uiRootCtrl;
	
	private DGuildMember member;

    public DeleteMemberDelegate()
    {

    }

    public void onClick(GameObject obj)
	{
		UIManager.Instance.popConfirmDlg("ui.guild.iskick", delete,null,"CommonConfirm-2");
	}
		
	void delete()
	{
		DPlayerProfile dp = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		
		// Kept in a field because handleMessage passes the same member to updateGuildMemberList.
		member = this.uiRootCtrl.member;
		
		var config = FennoDexApplication.Instance.Config ["string"] as JsonData;
		
		HttpRequest request = HttpRequest.createInstance(typeof(MGuildOperation));
		
		request.HandleMessage = handleMessage;
		MGuildOperation gop = request.RequestData as MGuildOperation;
		gop.OpType = MGuildOperationConstants.DELETE_MEMBER;
		gop.PlayerId = dp.Id_I;
		gop.MemberId = member.Id_I;
		gop.GuildId = member.GuildId;
		// The mail text is filled with the acting player's nickname.
		gop.MailContent = JsonUtil.getString("ui.guild.bekickedout",dp.NickName_K);
		
		HttpTransport.Instance.post(request);
		
		UIManager.waiting.show();
	}

	void handleMessage(IRequest req)
	{
		var rep = req.getResponseData() as MGuildOperation;

		// Unity defers Destroy to the end of the frame, so the transform is still valid for
		// RemoveChild just after.
		Object.Destroy (this.uiRootCtrl.gameObject);
		this.uiRootCtrl.uiRootCtrl.item1Trans.GetComponent<UIGrid>().RemoveChild(this.uiRootCtrl.gameObject.transform);
		
		// common process
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "DGuild", rep.Guild);

		UIGuildIManageController.updateGuildMemberList (member);

		// Shows count over maximum, e.g. 12 members and a limit of 20 give "12/20".
		this.uiRootCtrl.uiRootCtrl.peopleNum.text = rep.Guild.MemberList.Count.ToString () + "/" + LuaUtil.guildMaxMemberNum (rep.Guild);
		
		K0Util.instance.checkMessageExtension(rep);
		
		UIManager.waiting.hide();
	}
}
