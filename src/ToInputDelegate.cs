/*
 * Login button handler: if no account is stored, or the stored account ends with "null", it shows
 * the account input form. Otherwise it copies the world, account and channel ids into fields and
 * asks LoginController to enter the game.
 */
using System;
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Resource;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Event;

public class ToInputDelegate : UIDelegate
{
	public GameObject loginRoot;
	private string channelId = "none";
	private string worldId;
	private string account;
	private string password;	
	private LoginController loginCtrl;
	
    public void onClick(GameObject obj)
    {		
		// The controller is fetched on each click before login() runs, so login() uses the one
		// currently on loginRoot.
		loginCtrl = loginRoot.GetComponent<LoginController>();	

        string channel = PlayerPrefs.GetString("EnableChannelSDK", "false");
        bool ischannelSDK = bool.Parse(channel);

		login();
    }
	 	
	private void login()
	{
		if (!FennoDexApplication.Instance.Variables.ContainsKey("account"))
		{
			loginCtrl.showInput();
			return;
		}
		worldId = (string)FennoDexApplication.Instance.Variables["WorldId"];
		account = (string)FennoDexApplication.Instance.Variables["account"];
		channelId = (string)FennoDexApplication.Instance.Variables["ChannelId"];
		if (account.EndsWith("null"))
		{
			loginCtrl.showInput();
			return;
		}
		loginCtrl.RequestEnterGame();
	}
	

	
}
