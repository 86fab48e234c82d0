/*
 * Starts a Facebook login through the native SDK. The click registers the login controller under
 * "sdkloginctrl" and sends a JSON object with only channel "FB" and mode "login" to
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

public class FaceBookDelegate : UIDelegate
{
    private LoginController loginCtrl;
    public GameObject loginRoot;
    public void onClick(GameObject obj)
    {
        loginCtrl = loginRoot.GetComponent<LoginController>();
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "sdkloginctrl", loginCtrl);
        //定义一个字典里面存储登录信息
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic["loginChannelId"] = "FB";
        dic["loginMode"] = "login";
        // Unlike the bind path, no account or password is included, so nothing is checked before
        // the call.
        string str = JSON.Instance.ToJSON(dic);
        NativeCaller.sdkLogin(str);
    }
}
