/*
 * Requests an upgrade of the guild technology selected by rootCtrl.type. The request sends the
 * client's current level for that type, with UpSkillType 1 when the button is named "zuanshi" and
 * 0 otherwise. The reply handler stores the returned guild and member. It then redraws every
 * technology item, the contribution value and the red flag, and hides the waiting indicator.
 */
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Util;
using com.message.thrift.city;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Network.Http.Request;

public class UpTechnologyLvDelegate : UIDelegate
{
    public UIGuildTechnologyController rootCtrl;

    public override void onClick(UnityEngine.GameObject obj)
    {
        HttpRequest req = HttpRequest.createInstance(typeof(MGuildOperation));
        req.HandleMessage = handleMessage;
        MGuildOperation reqMessage = req.RequestData as MGuildOperation;
        reqMessage.OpType = MGuildOperationConstants.UP_TECHNOLOGY;
        reqMessage.SkillType = rootCtrl.type;
        if (obj.name == "zuanshi") {
            reqMessage.UpSkillType = 1;
        }
        else {
            reqMessage.UpSkillType = 0;
        }
        // The level the client currently shows is read from SkillLvList at index type, so type
        // must be a valid index into that list.
        reqMessage.ClientGuildSkillLv = rootCtrl.guildData.SkillLvList [rootCtrl.type];
        HttpTransport.Instance.post(req);
    }

    void handleMessage(IRequest req)
    {
        MGuildOperation resMessage = MessageUtil.getResponseData(req) as MGuildOperation;
        // Even when HaveSkillUp is 1, the handler goes on to store and redraw, so the view catches
        // up with the server's guild data.
        if (resMessage.HaveSkillUp == 1) {
            FennoDex.UI.UIManager.Instance.popErrorDlg("ui.guild.alreadyupgrade");
        }
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "DGuild", resMessage.Guild);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "DGuildMember", resMessage.ResMember);
        // Item i receives the new guild data together with its own index.
        for (int i = 0; i < rootCtrl.rootCtrl.technologyList.Count; i++) {
            rootCtrl.rootCtrl.technologyList[i].setData(resMessage.Guild, i, rootCtrl.rootCtrl);
        }
        rootCtrl.rootCtrl.updateUseContrbutionValue(resMessage.ResMember);
        rootCtrl.rootCtrl.judgeRedFlag(resMessage.Guild);
        K0Util.instance.checkMessageExtension(resMessage);
        UIManager.waiting.hide();
    }
}
