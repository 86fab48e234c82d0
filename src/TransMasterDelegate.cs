/*
 * Transfers guild leadership to the member shown in uiRootCtrl, using a TRANS_MASTER guild
 * operation. The reply handler replaces the cached GuildMemberList and updates the local member
 * record from ResMember. It then processes message extensions and closes two UI layers at once.
 */
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Network.Http;
using com.model.thrift.game;
using com.message.thrift.city;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Network.Http.Request;

public class TransMasterDelegate : UIDelegate
{
    public UIGuildMemberItemController uiRootCtrl;
    private DGuildMember member;


    public override void onClick(UnityEngine.GameObject obj)
    {
        DPlayerProfile playerInfo = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
        member = uiRootCtrl.member;
        HttpRequest req = HttpRequest.createInstance(typeof(MGuildOperation));
        req.HandleMessage = handleMessage;
        MGuildOperation message = req.RequestData as MGuildOperation;
        message.OpType = MGuildOperationConstants.TRANS_MASTER;
        message.MemberId = member.Id_I;
        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    void handleMessage(IRequest req)
    {
        MGuildOperation resMessage = MessageUtil.getResponseData(req) as MGuildOperation;
        LuaUtil.setValueWithStringKeyToDictionary(FennoDex.Application.FennoDexApplication.Instance.Variables, "GuildMemberList", resMessage.MemberList);
        K0Util.instance.updatePlayerData(resMessage.ResMember);
        K0Util.instance.checkMessageExtension(resMessage);
        // The layers close only after both caches are updated, so whatever is shown underneath can
        // read the new member list.
        FennoDex.UI.UIManager.Instance.popUI(2, false);
        UIManager.waiting.hide();
    }
}
