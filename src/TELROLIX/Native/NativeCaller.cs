/*
 * A static facade that forwards SDK calls to AndroidNativeCallerImpl. The payment and role-report
 * calls flatten their data into "key=value" strings before forwarding.
 */
using System.Collections.Generic;
using FennoDex.Application;
using com.model.thrift.game;
using com.model.thrift.@global;

namespace TELROLIX.Native
{
	public class NativeCaller
	{
		public NativeCaller ()
		{
		}
		
		public static void loadDeviceInfo ()
		{
			AndroidNativeCallerImpl.loadDeviceInfo ();
		}
		
		public static void initSdk (string gateIp)
		{
			AndroidNativeCallerImpl.initSdk (gateIp);
		}
		
		public static void sdkLogin (string loginData)
		{
			AndroidNativeCallerImpl.login (loginData);
		}
		
		public static void sdkPay (Dictionary<string, string> payInfo, string pluginId)
		{
			// A null payInfo returns without calling the SDK.
			if (payInfo == null) {
				return;
			}
			// Each entry becomes one string, such as "amount=6", in dictionary enumeration order.
			string[] payArray = new string[payInfo.Count];
			int index = 0;
			foreach (string key in payInfo.Keys) {
				string value = payInfo [key];
				payArray [index++] = key + "=" + value;
			}
			AndroidNativeCallerImpl.pay (payArray);
		}
		
		public static void logout ()
		{
			AndroidNativeCallerImpl.logout ();
		}
		
		public static void accountSwitch ()
		{
			AndroidNativeCallerImpl.accountSwitch ();
		}
		
		public static void quit ()
		{
			AndroidNativeCallerImpl.quit ();
		}
		
		public static void requestProducts ()
		{
			AndroidNativeCallerImpl.requestProducts ();
		}
		
		public static void showToolBar ()
		{
			AndroidNativeCallerImpl.showToolBar ();
		}
		
		public static void hideToolBar ()
		{
			AndroidNativeCallerImpl.hideToolBar ();
		}
		
		public static void submitLoginGameRole (string dataType)
		{
			// Both "DPlayerProfile" and "world" must be present and of the expected types;
			// otherwise nothing is sent.
			if (!FennoDexApplication.Instance.Variables.ContainsKey ("DPlayerProfile")) {
				return;
			}
			if (!FennoDexApplication.Instance.Variables.ContainsKey ("world")) {
				return;
			}
			DPlayerProfile profile = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
			DWorld world = FennoDexApplication.Instance.Variables ["world"] as DWorld;
			if (profile == null || world == null) {
				return;
			}
			Dictionary<string, string> roleData = new Dictionary<string, string> ();
			roleData.Add ("dataType", dataType);
			roleData.Add ("roleId", profile.Id_I);
			roleData.Add ("roleName", profile.NickName_K);
			roleData.Add ("roleLevel", profile.Level_K.ToString ());
			roleData.Add ("zoneId", world.Id_I);
			roleData.Add ("zoneName", world.Name);
			// The balance is taken from CurRes[1].
			roleData.Add ("balance", profile.CurRes [1].ToString ());
			roleData.Add ("partyName", string.Empty);
			roleData.Add ("vipLevel", profile.VipLevel_K.ToString ());
			// Integer division by 1000 drops the remainder, so 1700000123456 becomes 1700000123.
			roleData.Add ("roleCTime", (profile.RegisterTime / 1000L).ToString ());
			// Only dataType "3" sends the current local time divided by 1000 as roleLevelMTime;
			// every other type sends "-1".
			if (dataType.Equals ("3")) {
				string levelTime = (FennoDexApplication.Instance.getLocalTime () / 1000L).ToString ();
				roleData.Add ("roleLevelMTime", levelTime);
			} else {
				roleData.Add ("roleLevelMTime", "-1");
			}
			// This uses the same key=value flattening as sdkPay, with entries in roleData's
			// enumeration order.
			string[] dataArray = new string[roleData.Count];
			int index = 0;
			foreach (string key in roleData.Keys) {
				string value = roleData [key];
				dataArray [index++] = key + "=" + value;
			}
			AndroidNativeCallerImpl.submitLoginGameRole (dataArray);
		}
		
		public static void sendDataToTalkingData (string methodName, string[] data)
		{
			AndroidNativeCallerImpl.sendDataToTalkingData (methodName, data);
		}
		
		public static void sendDataToTalkingDataCpa (string methodName, string[] data)
		{
		}
		
		public static void updateGame (string uri)
		{
			AndroidNativeCallerImpl.updateGame (uri);
		}
	}
}
