/*
 * Registers a new account from three input fields and then logs in with it automatically. onClick
 * rejects mismatched passwords and any account or password outside 6 to 12 letters, digits or '@',
 * then posts MRegister. The response handler saves the credentials to PlayerPrefs and posts MLogin
 * with the channel and world id, and the login result goes to loginCtrl.onLoginSuccessed.
 */
using System;
using UnityEngine;

using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.login;
using com.model.thrift.global;
using FennoDex.UI;
using System.Text.RegularExpressions;

public class RegisterDelegate : UIDelegate
{
	public GameObject passwordLabel;
	public GameObject accountLabel;
	public GameObject confirmLabel;
	
	public GameObject loginRoot;
	
	public LoginController loginCtrl;
	                               
	private string worldId;
	private string account;
	private string password;
	private string confim;
	
	/// <summary>
	/// This stays "none" unless the shared Variables hold a ChannelId at click time.
	/// </summary>
	private string channelId = "none";
	
	
	public void onClick (GameObject obj)
	{
		
		account = accountLabel.GetComponent<UIInput>().value;
		password = passwordLabel.GetComponent<UIInput>().value;
		confim = confirmLabel.GetComponent<UIInput>().value;
		if(FennoDexApplication.Instance.Variables.ContainsKey("ChannelId"))
		{
			channelId = (string)FennoDexApplication.Instance.Variables["ChannelId"];
		}

		// The match is checked before the pattern, so mismatched entries show pwdNotSame even when
		// both are also malformed.
		if (!password.Equals(confim))
		{
			UIManager.Instance.popErrorDlg("ui.error.pwdNotSame");
			return;
		}

		// The anchors force the whole string to match. "abc@12" passes; "abc12" fails because it
		// has only five characters, and "abc_123" fails because of the underscore.
		Regex regex = new Regex("^[@A-Za-z0-9]{6,12}$");
		if(!regex.IsMatch(account))
		{
			UIManager.Instance.popErrorDlg("ui.error.usernameError");
			return;
		}
		if(!regex.IsMatch(password))
		{
			UIManager.Instance.popErrorDlg("ui.error.pwdError");
			return;
		}
		
		HttpRequest request = HttpRequest.createInstance 
			(typeof(com.message.thrift.login.MRegister));
		request.HandleMessage = this.handleHttpMessage;
		
		MRegister msg = request.RequestData as MRegister;
		msg.Account = account;
		msg.Password = password;
		
		
		HttpTransport.Instance.post (request);
		UIManager.waiting.show ();
		
	}
	
	private void handleHttpMessage(IRequest req)
	{
		
		
		PlayerPrefs.SetString("account", account);
		PlayerPrefs.SetString("password", password);
		
		HttpRequest request = HttpRequest.createInstance
			(typeof(com.message.thrift.login.MLogin));
		// The login reply goes to the login controller, and this delegate does not hide the
		// waiting indicator shown in onClick itself.
		request.HandleMessage = this.loginCtrl.onLoginSuccessed;
		
		MLogin msg = request.RequestData as MLogin;
		
		
			// Account and password are read again from the inputs when the reply arrives.
			account = accountLabel.GetComponent<UIInput>().value;
		password = passwordLabel.GetComponent<UIInput>().value;
		
		
		
		worldId = (string)FennoDexApplication.Instance.Variables["WorldId"];
						
			
		msg.OpType = MLoginConstants.LOGIN;
		msg.ChannelId = channelId;
		msg.Account = account;
		msg.Password = password;
		msg.WorldId = worldId;
		
		HttpTransport.Instance.post(request);

	}
}
