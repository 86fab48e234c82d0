/*
 * Sends the login request from the account and password inputs and routes the reply to the login
 * controller. onClick validates the account and fills the MLogin message with world, channel and
 * operation. It then saves the credentials to PlayerPrefs and posts the request with the waiting
 * indicator shown. handleHttpMessage either raises an error event or passes the request on.
 */
using UnityEngine;
using com.message.thrift.login;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Event;
using FennoDex.Delegate;
using FennoDex.Application;
using com.model.thrift.@global;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.UI;
using FennoDex.Util;

public class LoginDelegate : UIDelegate {
	public GameObject passwordUIInput;
	public GameObject accountUIInput;
	public LoginController loginCtrl;

	string account;
	string password;
	string worldId;

	public void onClick(GameObject obj) {
		HttpRequest req=HttpRequest.createInstance(typeof(MLogin));
		req.HandleMessage = handleHttpMessage;
		MLogin data=req.RequestData as MLogin;
		worldId = (string)FennoDexApplication.Instance.Variables["WorldId"];
        account = accountUIInput.GetComponent<UIInput>().value;//账号数据放在Client上，再传到网络模块
		data.Account = account;
		// Without a password input, the login is sent as a debug login with no password set.
		if (passwordUIInput != null) {
            password = passwordUIInput.GetComponent<UIInput>().value;//账号数据放在Client上，再传到网络模块
			data.Password = password;
			data.IsDebug = false;
		} else {
			data.IsDebug = true;
		}
		// An empty account stops here before anything is saved or posted; the request created
		// above is never sent.
		if (account.Equals(string.Empty)) {
			FrameworkEvent fame = new FrameworkEvent(FrameworkEventType.COMMON_ERROR);
			fame.Param.Add("message", "error.login.account");
			EventManager.Instance.pushEventAndExcute(fame, 
			                                         FennoDexApplication.Instance.gameObject);
			return;
		}
		// Falls back to "none" when no ChannelId has been stored.
		string channelId = "none";
		if(FennoDexApplication.Instance.Variables.ContainsKey("ChannelId")){
			channelId = (string)FennoDexApplication.Instance.Variables["ChannelId"];
		}
		PlayerPrefs.SetString ("account", account);
		PlayerPrefs.SetString ("password", password);



		data.ChannelId = channelId;
		data.WorldId = worldId;
		data.OpType = MLoginConstants.LOGIN;
		HttpTransport.Instance.post(req);
		UIManager.waiting.show();
	}
	
	private void handleHttpMessage(IRequest req) {
		MLogin res=MessageUtil.getResponseData(req) as MLogin;
		// A null AccountId marks a failed login: the error event carries loginCtrl and the spinner
		// is hidden here. On success the request goes to onLoginSuccessed instead.
		if (res.AccountId == null) {
			GameEvent newEvent = LuaUtil.createGameEvent("Game.playerInfo.error");
			LuaUtil.setGameEventParam (newEvent, "loginCtrl", loginCtrl);
			EventManager.Instance.pushEvent(newEvent, FennoDexApplication.Instance.gameObject);
			UIManager.waiting.hide();
		} else {
			loginCtrl.onLoginSuccessed(req);
		}
	}

}
