/*
 * Saves the guild announcement by sending a SET_ANNOUNCEMENT guild operation with AnnouncementType
 * 1 and the text from announcementInput. The reply handler puts the returned guild into uiRootCtrl
 * and the shared DGuild, then refreshes the announcement state.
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

public class setAnncouncementDelegate : UIDelegate
{
    public UIGuildIManageController uiRootCtrl;


    public override void onClick(UnityEngine.GameObject obj)
    {
        DGuild guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
        HttpRequest req = HttpRequest.createInstance(typeof(MGuildOperation));
        req.HandleMessage = handleMessage;
        MGuildOperation reqMessage = req.RequestData as MGuildOperation;
        reqMessage.OpType = MGuildOperationConstants.SET_ANNOUNCEMENT;
        reqMessage.GuildId = guild.Id_I;
        reqMessage.AnnouncementType = 1;
        // The output of stringtLegality is tested for "*"; a hit shows ui.word.invalid and returns
        // before posting, so the prepared request is dropped.
        string text = LuaUtil.stringtLegality(uiRootCtrl.guildAnnouncement.text);
        if (text.Contains("*"))
        {
            FennoDex.UI.UIManager.Instance.popErrorDlg("ui.word.invalid");
            return;
        }
        reqMessage.Announcement = uiRootCtrl.announcementInput.value;
        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    void handleMessage(IRequest req)
    {
        MGuildOperation resMessage = MessageUtil.getResponseData(req) as MGuildOperation;
        uiRootCtrl.guildData = resMessage.Guild;
        uiRootCtrl.setAnnouncementState();
        // The shared DGuild is replaced as well, so other screens that read Variables see the new
        // announcement.
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "DGuild", resMessage.Guild);
        K0Util.instance.checkMessageExtension(resMessage);
        UIManager.waiting.hide();
    }
}
