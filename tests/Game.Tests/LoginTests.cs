using System.Collections.Generic;
using System.IO;
using com.message.thrift.login;
using com.model.thrift.global;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The login screen of the Launch scene: logging in, quick login, registering, choosing a
	/// server and entering the game, announcements and the native sign-in, against the game server
	/// stand-in with each test's own data.
	/// </summary>
	public class LoginTests : GameTestBase
	{
		private LoginController login;

		private static DWorld World(string id, string name, int status, int priority, string url)
		{
			DWorld world = new DWorld();
			world.Id_I = id;
			world.Name = name;
			world.Status = status;
			world.Priority = priority;
			world.Url = url;
			world.SessionId = "s-" + id;
			return world;
		}

		/// <summary>
		/// The login screen as the Launch scene holds it: the controller with its views, inputs,
		/// labels, the server grid and item prefab, and the three server-state marks; the scene's
		/// script hands it the world list.
		/// </summary>
		private LoginController LoginScreen(params DWorld[] worlds)
		{
			app.Constant["debug"] = false;
			LoginController ctrl = Prefabs.Make<LoginController>("Login");
			ctrl.serverGrid.AddComponent<UIGrid>();
			UISeverItemController item = Prefabs.Make<UISeverItemController>("ServerItem");
			ctrl.serverItem = item.gameObject;
			for (int i = 0; i < 3; i++)
				Prefabs.Child(ctrl.severStates.gameObject, i.ToString());
			ctrl.transform.SetParent(new GameObject("Launch").transform, false);
			ctrl.init(new List<DWorld>(worlds));
			login = ctrl;
			return ctrl;
		}

		private static void Click(Component button)
		{
			button.gameObject.SendMessage("OnClick");
		}

		private T Sent<T>() where T : class
		{
			return server.Received.Find(m => m is T) as T;
		}

		// Job 1: log in with account and password.

		[Fact]
		public void LoginSendsTheAccountStoresTheSessionAndEntersTheGame()
		{
			StartServer(("MLogin_1.json", "{\"Token\": \"tk-1\", \"AccountId\": \"acc-9\"}"),
				("MEnterGame.json", "{\"PlayerProfile\": {\"Id_I\": \"p-5\", \"NickName_K\": \"Ann\", \"CurRes\": [1200, 35]}}"));
			LoadBundles("Launch");
			LoginScreen(World("w-1", "First", 0, 1, server.Url));
			LoginDelegate button = new GameObject("LoginButton").AddComponent<LoginDelegate>();
			button.accountUIInput = login.account.gameObject;
			button.passwordUIInput = login.password.gameObject;
			button.loginCtrl = login;
			login.account.value = "ann001";
			login.password.value = "secret1";

			Click(button);
			RunUntil(() => !login.gameObject.activeSelf);

			MLogin sent = Sent<MLogin>();
			Assert.Equal("ann001", sent.Account);
			Assert.Equal("secret1", sent.Password);
			Assert.Equal("w-1", sent.WorldId);
			Assert.Equal("acc-9", Sent<MEnterGame>().AccountId);
			Assert.Equal("tk-1", app.Variables["Token"]);
			Assert.Equal("acc-9", app.Variables["AccountId"]);
			Assert.Equal("ann001", app.Variables["account"]);
			Assert.Equal("s-w-1", app.Variables["SessionId"]);
			Assert.Equal("p-5", app.Variables["PlayerId"]);
			Assert.Equal("Ann", app.Variables["NickName"]);
			Assert.Equal("ann001", PlayerPrefs.GetString("account"));
			Assert.NotNull(GameObject.Find("Loading(Clone)"));
		}
	}
}
