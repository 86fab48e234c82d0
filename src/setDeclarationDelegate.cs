/*
 * Saves the guild declaration through the same SET_ANNOUNCEMENT operation, using AnnouncementType
 * 2 and the text from declarationInput. The reply handler puts the returned guild into uiRootCtrl,
 * refreshes the declaration state and replaces the shared DGuild.
 */
using System;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Application;
using com.model.thrift.game;
using FennoDex.Network.Http;
using com.message.thrift.city;
using FennoDex.UI;
using FennoDex.Network.Http.Request;

public class setDeclarationDelegate : UIDelegate
{
    public UIGuildIManageController uiRootCtrl;
    private DGuildMember member;


    public override void onClick(UnityEngine.GameObject obj)
    {
        DGuild guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
        HttpRequest req = HttpRequest.createInstance(typeof(MGuildOperation));
        req.HandleMessage = handleMessage;
        MGuildOperation reqMessage = req.RequestData as MGuildOperation;
        reqMessage.OpType = MGuildOperationConstants.SET_ANNOUNCEMENT;
        reqMessage.GuildId = guild.Id_I;
        // Type 2 is all that separates this request from the announcement save, which sends type 1
        // through the same operation.
        reqMessage.AnnouncementType = 2;
        // The "*" check runs on the filtered text, while the raw input value is what gets sent.
        string text = LuaUtil.stringtLegality(uiRootCtrl.guildDeclaration.text);
        // A hit returns before anything is posted and before the waiting indicator is shown.
        if (text.Contains("*"))
        {
            FennoDex.UI.UIManager.Instance.popErrorDlg("ui.word.invalid");
            return;
        }
        reqMessage.Announcement = uiRootCtrl.declarationInput.value;
        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    void handleMessage(IRequest req)
    {
        MGuildOperation resMessage = MessageUtil.getResponseData(req) as MGuildOperation;
        uiRootCtrl.guildData = resMessage.Guild;
        uiRootCtrl.setDeclarationState();
        // Replacing the shared DGuild lets other screens that read Variables see the new
        // declaration.
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "DGuild", resMessage.Guild);
        K0Util.instance.checkMessageExtension(resMessage);
        UIManager.waiting.hide();
    }
}
