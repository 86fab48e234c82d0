// Stands in for the analytics SDK bridge (the game-statistics service's C# side, not in this
// repo): each call is logged and handed to NativeCaller's TalkingData forwarders, as
// "name" plus the arguments as strings ("key=value" for event parameters).
using System.Collections.Generic;
using UnityEngine;

namespace TELROLIX.Native
{
	/// <summary>
	/// Statistics points the game reports: account and server, player level, level begin /
	/// complete / fail, item use, charge requests, custom events and the role-creation CPA event.
	/// </summary>
	public class GameDataStatistics
	{
		// Custom event ids passed to onEvent.
		public const string EVENTID_CREATE_BUILDING = "create_building";
		public const string EVENTID_GAIN_HERO = "gain_hero";

		/// <summary>
		/// Logs the call and hands it to the statistics bridge.
		/// </summary>
		private static void send(string methodName, params string[] data)
		{
			Debug.Log("[statistics] " + methodName + " " + string.Join(",", data));
			NativeCaller.sendDataToTalkingData(methodName, data);
		}

		public static void setAccountId(string accountId)
		{
			send("setAccountId", accountId);
		}

		public static void setAccountName(string accountName)
		{
			send("setAccountName", accountName);
		}

		public static void setGameServer(string gameServer)
		{
			send("setGameServer", gameServer);
		}

		public static void setLevel(int level)
		{
			send("setLevel", level.ToString());
		}

		/// <summary>
		/// A level (mission) was started.
		/// </summary>
		public static void onBegin(string missionId)
		{
			send("onBegin", missionId);
		}

		public static void onCompleted(string missionId)
		{
			send("onCompleted", missionId);
		}

		/// <summary>
		/// A level was failed; cause names why, e.g. "combat_lose" or "run_away".
		/// </summary>
		public static void onFailed(string missionId, string cause)
		{
			send("onFailed", missionId, cause);
		}

		/// <summary>
		/// An item was used up, count at a time.
		/// </summary>
		public static void onUse(string item, int count)
		{
			send("onUse", item, count.ToString());
		}

		public static void onChargeRequest(string orderId, string productId, float price, string currencyType, int virtualCurrencyAmount, string paymentType)
		{
			send("onChargeRequest", orderId, productId, price.ToString(), currencyType, virtualCurrencyAmount.ToString(), paymentType);
		}

		/// <summary>
		/// A custom event; each parameter is sent as "key=value" after the event id. A null map sends
		/// the id alone.
		/// </summary>
		public static void onEvent(string eventId, Dictionary<string, object> eventData)
		{
			List<string> data = new List<string>();
			data.Add(eventId);
			if (eventData != null)
			{
				foreach (KeyValuePair<string, object> pair in eventData)
				{
					data.Add(pair.Key + "=" + pair.Value);
				}
			}
			send("onEvent", data.ToArray());
		}

		/// <summary>
		/// Role creation for the advertising (CPA) tracker, which has its own native forwarder.
		/// </summary>
		public static void cpa_onCreateRole(string roleId)
		{
			Debug.Log("[statistics] cpa onCreateRole " + roleId);
			NativeCaller.sendDataToTalkingDataCpa("onCreateRole", new string[] { roleId });
		}
	}
}
