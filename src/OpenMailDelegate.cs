/*
 * Opens a mail from its row in the mail box. onClick posts a CHANGE_MAIL_STATE request for the
 * row's mail with the current player id. handleMessage ignores the response body and pushes a
 * Game.PopUI event for UIMailPopup-1 from the Home bundle to the HomeRoot object. The event passes
 * the mail and the row's mail box controller.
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

public class OpenMailDelegate : UIDelegate
{
    public UIMailItemController uiRootCtrl;
    /// <summary>
    /// Captured at click time, so the popup receives the mail the request was sent for.
    /// </summary>
    private DMail mailData;
    public OpenMailDelegate()
    {
    }

    public void onClick(UnityEngine.GameObject obj)
    {
        DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        mailData = uiRootCtrl.mailData;
        HttpRequest httpReq = HttpRequest.createInstance(typeof(MMail));
        httpReq.HandleMessage = handleMessage;
        MMail mMail = httpReq.RequestData as MMail;
        mMail.OpType = MMailConstants.CHANGE_MAIL_STATE;
        mMail.PlayerId = playerProfile.Id_I;
        mMail.MailId = mailData.Id_I;
        HttpTransport.Instance.post(httpReq);
        UIManager.waiting.show();
    }
    private void handleMessage(IRequest req)
    {
        MMail mMail = (com.message.thrift.city.MMail)MessageUtil.getResponseData(req) as MMail;
        // The popup is requested only inside the response handler, so it opens after the server
        // has answered the state change.
        UnityEngine.GameObject homeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as UnityEngine.GameObject;
        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
        evt.Param.Add("uiName", "UIMailPopup-1");
        evt.Param.Add("bundleName", "Home");
        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("mailData", mailData);
        data.Add("mailBox", uiRootCtrl.uiMailCtrl);
        evt.Param.Add("param", data);
        EventManager.Instance.pushEvent(evt, homeRoot);
        UIManager.waiting.hide();
    }
}
