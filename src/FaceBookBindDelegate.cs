/*
 * Binds the current account to Facebook through the native SDK. The click registers the login
 * controller in global variables under "sdkloginctrl" and requires a non-empty account and
 * password. It then passes a JSON object with channel "FB", mode "bind" and both credentials to
 * NativeCaller.sdkLogin.
 */
using System.Collections.Generic;
using fastJSON;
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.message.thrift.city;
using TELROLIX.Native;
using FennoDex.StateMachine;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;

public class FaceBookBindDelegate : UIDelegate
{
    private LoginController loginCtrl;
    public GameObject loginRoot;
    private string account;
    private string password;
    public void onClick(GameObject obj)
    {
        loginCtrl = loginRoot.GetComponent<LoginController>();
        // Stored before validation, so the controller is registered even when the click stops on
        // an empty field.
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "sdkloginctrl", loginCtrl);
        //判断用户注册或者登录信息是否为空
        account = loginCtrl.account.value;
        password = loginCtrl.password.value;
        if (string.IsNullOrEmpty(account))
        {
            UIManager.Instance.popErrorDlg("ui.error.usernameError");
            return;
        }
        if (string.IsNullOrEmpty(password))
        {
            UIManager.Instance.popErrorDlg("ui.error.pwdError");
            return;
        }
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic["loginChannelId"] = "FB";
        dic["loginMode"] = "bind";
        dic["account"] = account;
        dic["password"] = password;
        // fastJSON turns the dictionary into a flat object such as
        // {"loginChannelId":"FB","loginMode":"bind","account":"...","password":"..."}.
        string str = JSON.Instance.ToJSON(dic);
        NativeCaller.sdkLogin(str);
    }
}
