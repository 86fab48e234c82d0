/*
 * Confirms the guild icon selected in ctrl. In GuildScene it first runs a VIP level check, then
 * posts a SET_GUILD operation with the icon id. The reply handler stores the icon under
 * "sureIcon", replaces the cached DGuild and closes one UI layer. In any other scene nothing is
 * sent: an icon whose first two Res values are zero is stored under "sureIcon" and the UI closes,
 * and any other icon raises an error dialog.
 */
using System;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Network.Http;
using com.model.thrift.game;
using com.message.thrift.city;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Network.Http.Request;

public class SureGuildIconDelegate : UIDelegate
{
    public UIGuildIconController ctrl;


    public override void onClick(UnityEngine.GameObject obj)
    {
        // With nothing selected, the click does nothing.
        if (ctrl.getCurSelectItem() != null)
        {
            String currentScene = FennoDex.Application.FennoDexApplication.Instance.Variables ["current_scene"] as String;
            if (currentScene == "GuildScene") {
                if (!VipPrivilegeManager.instance.judgeGuildIconVipLv(ctrl.getCurSelectItem().spec)) {
                    return;
                }
                DGuild guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
                HttpRequest req = HttpRequest.createInstance(typeof(MGuildOperation));
                req.HandleMessage = handleMessage;
                MGuildOperation message = req.RequestData as MGuildOperation;
                message.OpType = MGuildOperationConstants.SET_GUILD;
                message.GuildId = guild.Id_I;
                message.Icon = ctrl.getCurSelectItem().spec.Id;
                HttpTransport.Instance.post(req);
            }
            else {
                //判断勋章属性
                com.model.bean.game.spec.IGuildIcon guildIcon = ctrl.getCurSelectItem ().spec;
                // Only icons with both Res entries at zero can be chosen here. For example, Res
                // [0, 0] passes, while Res [0, 5] shows ui.guild.chooseicon.
                if (guildIcon.Res [0] != 0 || guildIcon.Res [1] != 0) {
                    FennoDex.UI.UIManager.Instance.popErrorDlg ("ui.guild.chooseicon");
                    return;
                }
                LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "sureIcon", ctrl.getCurSelectItem().spec.Id);
                FennoDex.UI.UIManager.Instance.popUI (1, true);
            }
        }
    }

    void handleMessage(IRequest req)
    {
        MGuildOperation response = MessageUtil.getResponseData(req) as MGuildOperation;
        // The icon id is read from ctrl again when the reply arrives, so it reflects the selection
        // at that moment.
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "sureIcon", ctrl.getCurSelectItem().spec.Id);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "DGuild", response.Guild);
        K0Util.instance.checkMessageExtension(response);
        FennoDex.UI.UIManager.Instance.popUI(1, true);
        UIManager.waiting.hide();
    }
}
