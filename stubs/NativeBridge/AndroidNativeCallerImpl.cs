// Stand-in for the device SDK bridge (the Android native plug-in that TELROLIX.Native.NativeCaller
// forwards to): a device and its sign-in and billing services are not rebuilt. Each call is logged
// and kept in Calls; device info comes from this machine; pay always answers unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The native calls the game makes, logged instead of sent to a device SDK.</summary>
public static class AndroidNativeCallerImpl
{
	/// <summary>Each call made, as "name arg1,arg2".</summary>
	public static readonly List<string> Calls = new List<string>();

	private static void Log(string call, params string[] args)
	{
		string line = call + (args.Length > 0 ? " " + string.Join(",", args) : "");
		Calls.Add(line);
		Debug.Log("[native] " + line);
	}

	/// <summary>Stores what the device reports about itself in PlayerPrefs, as the plug-in does.</summary>
	public static void loadDeviceInfo()
	{
		Log("loadDeviceInfo");
		PlayerPrefs.SetString("DeviceId", Environment.MachineName);
		PlayerPrefs.SetString("System", Environment.OSVersion.ToString());
		PlayerPrefs.SetString("Model", "desktop");
	}

	public static void initSdk(string gateIp) { Log("initSdk", gateIp); }

	public static void login(string loginData) { Log("login", loginData); }

	/// <summary>No billing service here: the payment is logged and answered unpaid.</summary>
	public static void pay(string[] payInfo)
	{
		Log("pay", payInfo);
		Debug.Log("[native] pay: unpaid");
	}

	public static void logout() { Log("logout"); }

	public static void accountSwitch() { Log("accountSwitch"); }

	/// <summary>The native quit ends the application.</summary>
	public static void quit()
	{
		Log("quit");
		Application.Quit();
	}

	public static void requestProducts() { Log("requestProducts"); }

	public static void showToolBar() { Log("showToolBar"); }

	public static void hideToolBar() { Log("hideToolBar"); }

	public static void submitLoginGameRole(string[] roleData) { Log("submitLoginGameRole", roleData); }

	public static void sendDataToTalkingData(string methodName, string[] data) { Log("sendDataToTalkingData", methodName); }

	public static void updateGame(string uri) { Log("updateGame", uri); }
}
