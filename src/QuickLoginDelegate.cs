/*
 * Performs a quick login after the player confirms a dialog, sending a register-enabled login that
 * uses the stored device id as both account and password. On success, the same id is saved as the
 * remembered account and password, and the response is passed on to the login controller.
 */
using System;
using com.message.thrift.login;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class QuickLoginDelegate : UIDelegate 
{
    private String state;
    private String worldId;
    private String deviceID;
    /// <summary>
    /// Sent unchanged when the shared Variables hold no "ChannelId" entry.
    /// </summary>
    private String channelId = "none";
    public LoginController loginCtrl;
    
    public void onClick(GameObject obj)
    {
        UIManager.Instance.popConfirmDlg("ui.load.loadingRemind", quickSure);
   }

    private void quickSure()
    {
        worldId = (String)FennoDexApplication.Instance.Variables["WorldId"];
        if (FennoDexApplication.Instance.Variables.ContainsKey("ChannelId"))
        {
            channelId = (String)FennoDexApplication.Instance.Variables["ChannelId"];
        }
        deviceID = PlayerPrefs.GetString("DeviceId");
        HttpRequest request = HttpRequest.createInstance(typeof(MLogin));
        request.HandleMessage = onLoginSuccessed;
        MLogin message = request.RequestData as MLogin;
        message.OpType = MLoginConstants.LOGIN;
        message.IsRegister = true;
        message.ChannelId = channelId;
        message.Account = deviceID;
        message.Password = deviceID;
        message.WorldId = worldId;
        HttpTransport.Instance.post(request);
        UIManager.waiting.show();
    }

    /// <summary>
    /// The preferences are written before the login controller processes the reply.
    /// </summary>
    void onLoginSuccessed(IRequest req)
    {
        PlayerPrefs.SetString("account", deviceID);
        PlayerPrefs.SetString("password", deviceID);
        
        loginCtrl.onLoginSuccessed(req);
    }
}
