// Stands in for the payment SDK's order check (its C# side is not in this repo): once the game is
// entered, the SDK takes up the payment orders of the signed-in account on the chosen server that
// it has not yet confirmed. The device billing service is not rebuilt (the native bridge answers
// every payment unpaid), so no order is left open; the call is logged with the account and server.
using FennoDex.Application;
using UnityEngine;

namespace TELROLIX.Native
{
	/// <summary>
	/// Payment-order check of the SDK, started after the player enters the game.
	/// </summary>
	public class SDKOrderTick
	{
		/// <summary>
		/// Takes up the order data of the account and server now in the application variables
		/// ("AccountId", "WorldId").
		/// </summary>
		public static void InitOrderData()
		{
			object accountId = null;
			object worldId = null;
			FennoDexApplication.Instance.Variables.TryGetValue("AccountId", out accountId);
			FennoDexApplication.Instance.Variables.TryGetValue("WorldId", out worldId);
			Debug.Log("[sdk] InitOrderData account=" + accountId + " server=" + worldId);
		}
	}
}
