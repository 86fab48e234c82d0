/*
 * Loads the mail list on a timed action and handles a mail item's apply-master button.
 * UpdateMailListAction takes the mail box controller from its triggering event. On each invoke it
 * requests the player's mail list, and the response sets the mail box state. ApplyMasterDelegate
 * sends a guild request for one mail, then removes that mail from the list and redraws it.
 */
using System.Collections.Generic;

using UnityEngine;


using LitJson;

using com.message.thrift.city;
using com.model.bean.game.spec;

using com.model.thrift.game;
using com.model.bean;

using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;

public class UpdateMailListAction : TimingAction
{
    MailBoxController mailBoxCtrl;
    List<DMail> mailList;
    override public void execute(FennoDex.Event.IEvent e)
    {
        base.execute(e);
        // If the event has no "mailBoxCtrl" parameter, the controller from an earlier event is
        // kept. If there never was one, handleInvoke sends nothing.
        if (e.Param.ContainsKey("mailBoxCtrl"))
        {
            mailBoxCtrl = e.Param["mailBoxCtrl"] as MailBoxController;
        }
    }

    protected override void handleInvoke()
    {
        if (mailBoxCtrl != null)
        {
            DPlayerProfile playerData = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
            HttpRequest request = HttpRequest.createInstance(typeof(MMail));
            request.HandleMessage = handleHttpMessage;
            MMail mail = request.RequestData as MMail;
            mail.OpType = MMailConstants.GET_MAIL_LIST;
            mail.PlayerId = playerData.Id_I;
            HttpTransport.Instance.post(request);

        }
        // The base timing step runs on every invoke, whether or not a request was sent.
        base.handleInvoke();
    }

    private void handleHttpMessage(IRequest req)
    {
        MMail receiveMail = MessageUtil.getResponseData(req) as MMail;
        mailList = receiveMail.MailList;

        // The response is passed through the shared extension check before the mail box is
        // updated.
        K0Util.instance.checkMessageExtension(receiveMail);

        mailBoxCtrl.setMailBoxState(mailList);
    }
}

public class ApplyMasterDelegate : UIDelegate
{
    public UIMailItemController uiRootCtrl;
    DMail mailData;
    public void onClick(GameObject obj){
        DPlayerProfile playerprofile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        mailData = uiRootCtrl.mailData;

        HttpRequest request = HttpRequest.createInstance(typeof(MGuildOperation));
        request.HandleMessage = handleMessage;
        MGuildOperation aguild = request.RequestData as MGuildOperation;
        aguild.OpType = MGuildOperationConstants.APPLAY_MASTER;
        // The mail's Id is sent in the MailContent field of the guild request.
        aguild.MailContent = mailData.Id_I;

        HttpTransport.Instance.post(request);

        UIManager.waiting.show();

    }

    private void handleMessage(IRequest req)
    {
        
        MGuildOperation resaguild = MessageUtil.getResponseData(req) as MGuildOperation;

        // Player data is updated only when a guild comes back. The mail is removed locally either
        // way.
        if (resaguild.Guild != null)
        {
            K0Util.instance.updatePlayerData(resaguild.Guild);
        }

        uiRootCtrl.uiMailCtrl.mailList.Remove(mailData);
        uiRootCtrl.uiMailCtrl.showMailList();


        UIManager.waiting.hide();
    }

}
