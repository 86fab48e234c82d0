/*
 * Refuses a friend request mail from a mail popup. onClick acts only on mails of type 1 and posts
 * a DELETE_MAIL request carrying just the mail id. handleMessage ignores the response body,
 * removes the stored mail from the mail box list, redraws it and pops the popup.
 */
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Event;
using com.message.thrift.city;
using FennoDex.Application;
using com.model.thrift.game;
using System.Collections.Generic;
using FennoDex.Util;

public class MailRefuseDelegate : UIDelegate
{
    public UIMailPopupController uiRootCtrl;
    private DMail mailData;
    public MailRefuseDelegate()
    { 
    }

    public void onClick(UnityEngine.GameObject obj)
    {
        mailData = uiRootCtrl.mailData;
        DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        DBag bagProfile = FennoDexApplication.Instance.Variables["DBag"] as DBag;
        // For any other type the click does nothing, although the profile and bag lookups above
        // still run.
        if (mailData.Type == 1)
        {
            HttpRequest httpReq = HttpRequest.createInstance(typeof(MMail));
            httpReq.HandleMessage = handleMessage;
            MMail mMail = httpReq.RequestData as MMail;
            mMail.OpType = MMailConstants.DELETE_MAIL;
            mMail.MailId = mailData.Id_I;
            HttpTransport.Instance.post(httpReq);
            UIManager.waiting.show();
        }
    }
    private void handleMessage(IRequest req)
    {
        MMail mMail = (com.message.thrift.city.MMail)MessageUtil.getResponseData(req) as MMail;
        uiRootCtrl.mailBoxController.mailList.Remove(mailData);
        uiRootCtrl.mailBoxController.showMailList();
        UIManager.Instance.popUI(1, true);
        UIManager.waiting.hide();

    }
}
