/*
 * Drives the Launch scene's login screen, and the naming, guild and native sign-in delegates, by
 * sending OnClick to their buttons against a test server whose replies each test supplies as named
 * JSON files. LoginScreen writes the world list reply, builds the controller from prefabs and
 * waits until it has chosen a world. It leaves that controller in the login field, which helpers
 * such as RegisterForm need. Checks read the server's messages through Sent (the first of a type),
 * app.Variables, PlayerPrefs, the shown views and the recorded native calls. Naming tests seed the
 * player and banned words with Profile, then open the dialog with NameDialog over whatever screen
 * the test pushed before.
 */
using System.Collections.Generic;
using System.IO;
using com.message.thrift.city;
using com.message.thrift.login;
using com.model.thrift.game;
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
		/// <summary>
		/// Set by LoginScreen to the controller it last built; the tests and RegisterForm reach the
		/// screen's views and inputs through it, so LoginScreen must run before either.
		/// </summary>
		private LoginController login;

		/// <summary>
		/// Builds one world for the server's list; SessionId derives from the id, so World("w-1",
		/// ...) carries "s-w-1", the value the login test expects in Variables after entering the
		/// game.
		/// </summary>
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
		/// labels, the server grid and item prefab, and the three server-state marks; opened, it asks
		/// the game server stand-in for the worlds, which the test's data gives with a paying channel.
		/// </summary>
		private LoginController LoginScreen(params DWorld[] worlds)
		{
			// A test that already started the server with its own reply files keeps it; otherwise
			// one is started here, answering only with the world list.
			if (server == null)
				StartServer();
			// Written after the server starts, so a second LoginScreen call rewrites the list;
			// each world goes out as an anonymous object of its reply fields, and the
			// ChannelConfig pair is what the server-choice test reads back from Variables.
			WriteFile("server/MGetSeverList.json", JsonMapper.ToJson(new Dictionary<string, object> {
				{ "WorldList", System.Array.ConvertAll(worlds, w => new { w.Id_I, w.Name, w.Status, w.Priority, w.Idx, w.Url, w.SessionId }) },
				{ "ChannelConfig", new { PayFlag = 1, PayPluginId = "plugin-1" } } }));
			app.Constant["debug"] = false;
			LoginController ctrl = Prefabs.Make<LoginController>("Login");
			// The server view places one UISeverItemController row per world under this grid,
			// built from the item prefab.
			ctrl.serverGrid.AddComponent<UIGrid>();
			UISeverItemController item = Prefabs.Make<UISeverItemController>("ServerItem");
			ctrl.serverItem = item.gameObject;
			// Children named 0, 1 and 2 under severStates; the server-choice test expects the one
			// named after the chosen world's Status to be active, "0" for a world of Status 0.
			for (int i = 0; i < 3; i++)
				Prefabs.Child(ctrl.severStates.gameObject, i.ToString());
			ctrl.transform.SetParent(new GameObject("Launch").transform, false);
			// Opening sends MGetSeverList; chooseWorld is set only once that reply is read and a
			// world picked, so every test starts with a chosen server.
			RunUntil(() => ctrl.chooseWorld != null);
			login = ctrl;
			return ctrl;
		}

		/// <summary>
		/// Unity's SendMessage calls OnClick on every component of the button's GameObject, which
		/// is how the tests press a delegate without input events.
		/// </summary>
		private static void Click(Component button)
		{
			button.gameObject.SendMessage("OnClick");
		}

		/// <summary>
		/// List.Find gives the first message of the type the server received, or null when none
		/// came; a test that sends a type twice sees the first.
		/// </summary>
		private T Sent<T>() where T : class
		{
			return server.Received.Find(m => m is T) as T;
		}

		// Log in with account and password.

		[Fact]
		public void LoginSendsTheAccountStoresTheSessionAndEntersTheGame()
		{
			// Two replies: the login gives the token and account id, the enter-game gives the
			// profile whose id and nickname end up in Variables.
			StartServer(("MLogin_1.json", "{\"Token\": \"tk-1\", \"AccountId\": \"acc-9\"}"),
				("MEnterGame.json", "{\"PlayerProfile\": {\"Id_I\": \"p-5\", \"NickName_K\": \"Ann\", \"CurRes\": [1200, 35]}}"));
			// The Launch bundle supplies the Loading prefab whose instance is checked at the end.
			LoadBundles("Launch");
			LoginScreen(World("w-1", "First", 0, 1, server.Url));
			// The login button is wired to the screen's two inputs and its controller.
			LoginDelegate button = new GameObject("LoginButton").AddComponent<LoginDelegate>();
			button.accountUIInput = login.account.gameObject;
			button.passwordUIInput = login.password.gameObject;
			button.loginCtrl = login;
			login.account.value = "ann001";
			login.password.value = "secret1";

			Click(button);
			// The screen hides only after the whole chain, login and then enter game, has been
			// answered.
			RunUntil(() => !login.gameObject.activeSelf);

			MLogin sent = Sent<MLogin>();
			Assert.Equal("ann001", sent.Account);
			Assert.Equal("secret1", sent.Password);
			Assert.Equal("w-1", sent.WorldId);
			// The enter-game request carries the AccountId from the login reply, so it goes out
			// only after that reply is read.
			Assert.Equal("acc-9", Sent<MEnterGame>().AccountId);
			Assert.Equal("tk-1", app.Variables["Token"]);
			Assert.Equal("acc-9", app.Variables["AccountId"]);
			Assert.Equal("ann001", app.Variables["account"]);
			// Comes from the chosen world, not from either reply.
			Assert.Equal("s-w-1", app.Variables["SessionId"]);
			Assert.Equal("p-5", app.Variables["PlayerId"]);
			Assert.Equal("Ann", app.Variables["NickName"]);
			// The account is also written to PlayerPrefs.
			Assert.Equal("ann001", PlayerPrefs.GetString("account"));
			Assert.NotNull(GameObject.Find("Loading(Clone)"));
		}

		[Fact]
		public void EmptyAccountIsRefusedWithItsMessageAndNothingIsSent()
		{
			StartServer();
			LoginScreen(World("w-1", "First", 0, 1, server.Url));
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			LoginDelegate button = new GameObject("LoginButton").AddComponent<LoginDelegate>();
			button.accountUIInput = login.account.gameObject;
			button.passwordUIInput = login.password.gameObject;
			button.loginCtrl = login;
			login.account.value = "";
			login.password.value = "secret1";

			Click(button);
			// Twenty frames give any request time to go out before checking that none did.
			Engine.RunFrames(20);

			// Assert.Single also shows the empty account is refused exactly once.
			Assert.Equal("error.login.account", Assert.Single(errors.got)["message"]);
			Assert.Null(Sent<MLogin>());
		}

		[Fact]
		public void ReplyWithoutAccountIdRaisesThePlayerInfoErrorForTheLoginScreen()
		{
			// A login reply with a token but no AccountId.
			StartServer(("MLogin_1.json", "{\"Token\": \"tk-1\"}"));
			LoginScreen(World("w-1", "First", 0, 1, server.Url));
			RecordingAction errors = OnApplication<RecordingAction>("Game.playerInfo.error");
			LoginDelegate button = new GameObject("LoginButton").AddComponent<LoginDelegate>();
			button.accountUIInput = login.account.gameObject;
			button.passwordUIInput = login.password.gameObject;
			button.loginCtrl = login;
			login.account.value = "nobody1";

			Click(button);
			RunUntil(() => errors.got.Count > 0);

			// The error event carries the login controller, so its handler can act on this screen.
			Assert.Same(login, errors.got[0]["loginCtrl"]);
			// The reply's token is not kept and no enter-game request follows.
			Assert.False(app.Variables.ContainsKey("Token"));
			Assert.Null(Sent<MEnterGame>());
		}

		// Quick login with the device id, and registering.

		[Fact]
		public void QuickLoginAfterConfirmSendsTheDeviceIdToRegisterAndLogIn()
		{
			StartServer(("MLogin_1.json", "{\"Token\": \"tk-2\", \"AccountId\": \"acc-2\"}"));
			LoadBundles("Global");
			// The confirm prefab, the reminder string and the POP_CONFIRM_DLG action are all
			// needed for the quick login button to open its dialog.
			RegisterConfirmDialog();
			Strings("{\"ui.load.loadingRemind\": \"Play as guest?\"}");
			OnApplication<PopConfirmDlgAction>(UIManager.POP_CONFIRM_DLG);
			// The device id the quick login reads from PlayerPrefs.
			PlayerPrefs.SetString("DeviceId", "dev-42");
			LoginScreen(World("w-1", "First", 0, 1, server.Url));
			QuickLoginDelegate button = new GameObject("Quick").AddComponent<QuickLoginDelegate>();
			button.loginCtrl = login;

			Click(button);
			// The dialog is the top UI and shows the reminder string; nothing is sent until it is
			// confirmed.
			ConfirmDialogue dialog = UIManager.Instance.getCurUI().GetComponent<ConfirmDialogue>();
			Assert.Equal("Play as guest?", dialog.textLabel.text);
			Assert.Null(Sent<MLogin>());
			dialog.onConfirm();
			RunUntil(() => Sent<MEnterGame>() != null);

			MLogin sent = Sent<MLogin>();
			// Quick login sends one MLogin marked as a register, with the device id as both
			// account and password.
			Assert.True(sent.IsRegister);
			Assert.Equal("dev-42", sent.Account);
			Assert.Equal("dev-42", sent.Password);
			Assert.Equal("w-1", sent.WorldId);
			Assert.Equal("tk-2", app.Variables["Token"]);
			// The password saved in PlayerPrefs is the device id too.
			Assert.Equal("dev-42", PlayerPrefs.GetString("password"));
		}

		/// <summary>
		/// Each call adds three new children to the register view with their own inputs, so every
		/// form built in a test is a separate button bound to its own fields.
		/// </summary>
		private RegisterDelegate RegisterForm(string account, string password, string confirm)
		{
			RegisterDelegate button = new GameObject("Register").AddComponent<RegisterDelegate>();
			button.accountLabel = Prefabs.Child(login.registerView, "account");
			button.accountLabel.AddComponent<UIInput>().value = account;
			button.passwordLabel = Prefabs.Child(login.registerView, "password");
			button.passwordLabel.AddComponent<UIInput>().value = password;
			button.confirmLabel = Prefabs.Child(login.registerView, "confirm");
			button.confirmLabel.AddComponent<UIInput>().value = confirm;
			button.loginCtrl = login;
			return button;
		}

		[Fact]
		public void RegisterScreenRegistersThenLogsInWithTheNewAccount()
		{
			StartServer(("MLogin_1.json", "{\"Token\": \"tk-3\", \"AccountId\": \"acc-3\"}"));
			LoginScreen(World("w-1", "First", 0, 1, server.Url));
			ToRegisterDelegate toRegister = new GameObject("ToRegister").AddComponent<ToRegisterDelegate>();
			toRegister.loginRoot = login.gameObject;

			// The to-register button swaps the start view for the register view.
			Click(toRegister);
			Assert.True(login.registerView.activeSelf);
			Assert.False(login.startView.activeSelf);
			Click(RegisterForm("new@user1", "pass1234", "pass1234"));
			// Registering is followed by a login with the new account and then entering the game,
			// so waiting for MEnterGame waits for the whole chain.
			RunUntil(() => Sent<MEnterGame>() != null);

			MRegister register = Sent<MRegister>();
			Assert.Equal("new@user1", register.Account);
			Assert.Equal("pass1234", register.Password);
			Assert.Equal("new@user1", Sent<MLogin>().Account);
			Assert.Equal("acc-3", app.Variables["AccountId"]);
			Assert.Equal("new@user1", PlayerPrefs.GetString("account"));
		}

		[Fact]
		public void RegisterRefusesUnequalPasswordsAndAccountsOrPasswordsOutsideSixToTwelveLettersOrDigits()
		{
			StartServer();
			LoginScreen(World("w-1", "First", 0, 1, server.Url));
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);

			// Each form breaks one rule: the confirmation differs, the account has five
			// characters, the account holds a space, the password has thirteen characters; the
			// refusals are expected in click order.
			Click(RegisterForm("user001", "pass1234", "pass1235"));
			Click(RegisterForm("user1", "pass1234", "pass1234"));
			Click(RegisterForm("user 001", "pass1234", "pass1234"));
			Click(RegisterForm("user001", "pass12345678x", "pass12345678x"));
			Engine.RunFrames(20);

			Assert.Equal(new object[] { "ui.error.pwdNotSame", "ui.error.usernameError", "ui.error.usernameError", "ui.error.pwdError" },
				errors.got.ConvertAll(e => e["message"]));
			// No MRegister goes out for any of them.
			Assert.Null(Sent<MRegister>());
		}

		// Choose a server and enter the game.

		[Fact]
		public void ChosenServerIsShownOnTheStartViewAndRememberedForLogin()
		{
			StartServer();
			// Second has priority 2 against First's 1, so it is the world chosen at start and
			// named on the start view.
			LoginScreen(World("w-1", "First", 0, 1, server.Url), World("w-2", "Second", 1, 2, server.Url));
			Assert.NotNull(Sent<MGetSeverList>());
			Assert.Equal("Second", login.severName.text);
			// The ChannelConfig from the world list reply is stored in Variables.
			Assert.Equal(("plugin-1", 1), (((DChannelConfig)app.Variables["ChannelConfig"]).PayPluginId, ((DChannelConfig)app.Variables["ChannelConfig"]).PayFlag));
			ToServerDelegate toServer = new GameObject("ToServer").AddComponent<ToServerDelegate>();
			toServer.loginRoot = login.gameObject;
			ToStartDelegate toStart = new GameObject("ToStart").AddComponent<ToStartDelegate>();
			toStart.loginRoot = login.gameObject;

			// The to-server button swaps the start view for the server view, whose grid holds one
			// row per world.
			Click(toServer);
			Assert.True(login.serverView.activeSelf);
			Assert.False(login.startView.activeSelf);
			UISeverItemController[] items = login.serverGrid.GetComponentsInChildren<UISeverItemController>();
			// Rows come highest priority first, and the chosen world's row shows its toggle.
			Assert.Equal(new[] { "Second", "First" }, System.Array.ConvertAll(items, i => i.lab.text));
			Assert.True(items[0].toggle.activeSelf);
			// Tapping a row moves the toggle to it; the to-start button then carries that choice
			// back to the start view.
			Click(items[1]);
			Assert.False(items[0].toggle.activeSelf);
			Assert.True(items[1].toggle.activeSelf);
			Click(toStart);

			Assert.True(login.startView.activeSelf);
			Assert.False(login.serverView.activeSelf);
			Assert.Equal("First", login.severName.text);
			// First has Status 0, so the mark named 0 is lit and the one named 1 is not.
			Assert.True(login.severStates.Find("0").gameObject.activeSelf);
			Assert.False(login.severStates.Find("1").gameObject.activeSelf);
			// The choice is kept for this run and in PlayerPrefs, where the choice at start looks
			// for it.
			Assert.Equal("w-1", app.Variables["WorldId"]);
			Assert.Equal("w-1", PlayerPrefs.GetString("WorldId"));
		}

		[Fact]
		public void SavedServerIsChosenAtStartOtherwiseTheHighestPriorityAndTheNewestOfEqualOnes()
		{
			// Old and New tie on priority 2 and Low has 1; Idx is set on the tied ones, 1 for Old
			// and 3 for New.
			DWorld[] worlds = { World("w-1", "Old", 0, 2, ""), World("w-2", "Low", 0, 1, ""), World("w-3", "New", 0, 2, "") };
			worlds[2].Idx = 3;
			worlds[0].Idx = 1;

			// With no saved WorldId the highest priority wins and the tie goes to the larger Idx,
			// so New is chosen.
			LoginScreen(worlds);
			Assert.Equal("New", login.chooseWorld.Name);
			// With w-2 saved, the second screen chooses Low despite its lowest priority; this call
			// reuses the server the first one started and rewrites the list.
			PlayerPrefs.SetString("WorldId", "w-2");
			LoginScreen(worlds);

			Assert.Equal("Low", login.chooseWorld.Name);
			Assert.Equal("w-2", app.Variables["WorldId"]);
		}

		[Fact]
		public void StartButtonAsksForTheAccountUntilOneIsLoggedInThenEntersTheGame()
		{
			StartServer(("MEnterGame.json", "{\"PlayerProfile\": {\"Id_I\": \"p-5\", \"NickName_K\": \"Ann\", \"CurRes\": [1, 2]}}"));
			LoadBundles("Launch");
			LoginScreen(World("w-1", "First", 0, 1, server.Url));
			ToInputDelegate start = new GameObject("Start").AddComponent<ToInputDelegate>();
			start.loginRoot = login.gameObject;

			// With no account logged in, the first press opens the input view and sends nothing.
			Click(start);
			Assert.True(login.inputView.activeSelf);
			Assert.Null(Sent<MEnterGame>());

			// As the login and the channel SDK leave them.
			app.Variables["account"] = "ann001";
			app.Variables["AccountId"] = "acc-9";
			app.Variables["ChannelId"] = "none";
			// Now the press sends the enter-game request for the chosen world and the stored
			// account id.
			Click(start);
			RunUntil(() => !login.gameObject.activeSelf);

			MEnterGame sent = Sent<MEnterGame>();
			Assert.Equal("w-1", sent.WorldId);
			Assert.Equal("acc-9", sent.AccountId);
			Assert.Equal("p-5", app.Variables["PlayerId"]);
		}

		[Fact]
		public void BackButtonsReturnToTheStartViewAndToLoginThroughTheGameOrTheChannelSdk()
		{
			LoginScreen(World("w-1", "First", 0, 1, ""));
			// Starts from the server view so the back-to-server button has a view to leave.
			login.showServer();
			BackServerDelegate backServer = new GameObject("BackServer").AddComponent<BackServerDelegate>();
			backServer.loginRoot = login.gameObject;
			RecordingAction backLogin = OnApplication<RecordingAction>("Game.backLogin");
			BackLoginDelegate back = new GameObject("BackLogin").AddComponent<BackLoginDelegate>();
			// Calls records what is passed to the native side; clearing it leaves only this test's
			// calls.
			AndroidNativeCallerImpl.Calls.Clear();

			// Back-to-server returns to the start view.
			Click(backServer);
			// Without EnableChannelSDK the back-to-login press raises Game.backLogin; with it set
			// to "true" the next press calls the native logout instead, so each is seen once.
			Click(back);
			Engine.RunFrames(2);
			PlayerPrefs.SetString("EnableChannelSDK", "true");
			Click(back);
			Engine.RunFrames(2);

			Assert.True(login.startView.activeSelf);
			Assert.False(login.serverView.activeSelf);
			Assert.Single(backLogin.got);
			Assert.Equal(new[] { "logout" }, AndroidNativeCallerImpl.Calls);
		}

		// Announcements at login.

		[Fact]
		public void AnnouncementButtonOpensTheBillboardWithTheServersAnnouncements()
		{
			// The announcement button needs no login screen; it asks the server and pops the
			// billboard.
			StartServer(("MAnnouncementList.json", "{\"AnnouncementList\": [{\"Id_I\": \"a-1\", \"Title\": \"Maintenance\"}]}"));
			RecordingAction pops = OnApplication<RecordingAction>("Game.PopUI");

			Click(new GameObject("Notice").AddComponent<OpenAnnouncementDelegate>());
			RunUntil(() => pops.got.Count > 0);

			// The billboard comes from the Home bundle and gets the server's list as its param.
			Assert.Equal("UIBillBoard", pops.got[0]["uiName"]);
			Assert.Equal("Home", pops.got[0]["bundleName"]);
			DAnnouncement notice = Assert.Single((List<DAnnouncement>)pops.got[0]["param"]);
			Assert.Equal("Maintenance", notice.Title);
		}

		[Fact]
		public void AnnouncementsFromTheTableAloneOpenTheBillboardAndNoneAtAllTellsTheyAreEmpty()
		{
			// An empty list from the server and, at first, no IAnnouncement table.
			StartServer(("MAnnouncementList.json", "{\"AnnouncementList\": []}"));
			RecordingAction pops = OnApplication<RecordingAction>("Game.PopUI");
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);

			Click(new GameObject("Notice").AddComponent<OpenAnnouncementDelegate>());
			// With nothing from either source the button raises the empty-notice error instead of
			// popping.
			RunUntil(() => errors.got.Count > 0);
			// Loads an IAnnouncement table from text, after which a second press pops the
			// billboard.
			SettingLoader tables = new SettingLoader();
			tables.loadFromStream(new MemoryStream(System.Text.Encoding.UTF8.GetBytes("IAnnouncement\nnames\ntypes\nformat\nid\ttitle\nnotice-1\tWelcome\n")));
			Click(new GameObject("Notice").AddComponent<OpenAnnouncementDelegate>());
			RunUntil(() => pops.got.Count > 0);

			Assert.Equal("ui.mail.noticeempty", Assert.Single(errors.got)["message"]);
			// The popped list holds only the server's announcements, empty here, though the table
			// made the billboard open; Assert.Single shows the error was raised once.
			Assert.Empty((List<DAnnouncement>)pops.got[0]["param"]);
		}

		// Name the ruler, rename the guild, and the guild announcement.

		/// <summary>The profile and bag the login leaves, and the banned words the config load reads from keyword.txt.</summary>
		private DPlayerProfile Profile()
		{
			DPlayerProfile profile = new DPlayerProfile();
			profile.Id_I = "p-5";
			profile.NickName_K = "";
			profile.CurRes = new List<long> { 1200, 35 };
			app.Variables["DPlayerProfile"] = profile;
			app.Variables["world"] = World("w-1", "First", 0, 1, "");
			app.Variables["isFriendHome"] = false;
			app.Variables["DBag"] = new DBag();
			Strings("{\"ui.king.input name\": \"Name your ruler\"}");
			TxtLoader keywords = new TxtLoader();
			keywords.FileName = "keyword.txt";
			// Two banned words; heck is the one the refused names and the refused guild
			// announcement hold.
			keywords.loadFromStream(new MemoryStream(System.Text.Encoding.UTF8.GetBytes("darn\nheck\n")));
			return profile;
		}

		[Fact]
		public void RandomNameJoinsTheTwoLocalizedHalvesTheServerPicks()
		{
			// The random-name reply gives two indexes joined by a dash.
			StartServer(("MPlayerNamedOperation_1.json", "{\"ResName\": \"3-7\"}"));
			Profile();
			Strings("{\"ui.playername1.name.3\": \"Brave\", \"ui.playername2.name.7\": \"Fox\"}");
			RandomNameDelegate button = new GameObject("Random").AddComponent<RandomNameDelegate>();
			button.playerName = new GameObject("Name").AddComponent<UIInput>();

			Click(button);
			// The input fills only once the reply is read.
			RunUntil(() => button.playerName.value != "");

			// 3 picks ui.playername1.name.3, Brave, and 7 picks ui.playername2.name.7, Fox, joined
			// with nothing between.
			Assert.Equal("BraveFox", button.playerName.value);
			MPlayerNamedOperation sent = Sent<MPlayerNamedOperation>();
			Assert.Equal(MPlayerNamedOperationConstants.RANDOM_NAME, sent.OpType);
			Assert.Equal("p-5", sent.PlayerId);
		}

		/// <summary>
		/// The name dialog opened over the screen it names from, with its param as UIKingNameController
		/// gets it, and its save button.
		/// </summary>
		private SaveNameDelegate NameDialog(string type, string name)
		{
			// The dialog points at UIBackground, which needs a CloseButton child; both are
			// registered as assets so pushUI can build them.
			UIKingNameController dialog = Prefabs.Make<UIKingNameController>("UIKingName");
			dialog.backgroundName = "UIBackground";
			AssetBundle.RegisterAsset("UIKingName", dialog.gameObject);
			GameObject background = Prefabs.Make("UIBackground");
			Prefabs.Child(background, "CloseButton");
			AssetBundle.RegisterAsset("UIBackground", background);
			// pushUI returns the instance; init, the Save button and the input are put on that
			// instance, not the registered prefab.
			GameObject ui = UIManager.Instance.pushUI("Global", "UIKingName");
			// type picks what the save does (save_king_name, change_king_name or change_guild_name
			// in these tests), and sex 1 is what a first name is sent with.
			ui.GetComponent<UIKingNameController>().init(new Dictionary<string, object> { { "type", type }, { "sex", 1 } });
			SaveNameDelegate save = Prefabs.Child(ui, "Save").AddComponent<SaveNameDelegate>();
			save.uiRoot = ui;
			save.playerName = Prefabs.Child(ui, "Input").AddComponent<UIInput>();
			save.playerName.value = name;
			return save;
		}

		[Fact]
		public void SavingTheFirstNameSendsNameAndSexThenShowsItAndClosesBothDialogs()
		{
			// The reply gives the profile with the new nickname and a kingdom.
			StartServer(("MPlayerNamedOperation_2.json", "{\"PlayerProfile\": {\"Id_I\": \"p-5\", \"NickName_K\": \"Rex\", \"Mark\": 2, \"CurRes\": [1200, 35]}, \"PlayerKingdom\": {\"Mark\": 2}}"));
			Profile();
			LoadBundles("Global");
			// The main UI is created so its name label can show the saved name.
			AssetBundle.RegisterAsset("MainUI", Prefabs.Make<UIMainController>("MainUI").gameObject);
			UIMainController.createMainUI();
			AssetBundle.RegisterAsset("UIChooseSex", Prefabs.Make("UIChooseSex"));
			// The sex dialog sits under the name dialog; saving the first name closes both.
			UIManager.Instance.pushUI("Global", "UIChooseSex");
			SaveNameDelegate save = NameDialog("save_king_name", "Rex");
			// Cleared so the role submission is the first native call.
			AndroidNativeCallerImpl.Calls.Clear();

			Click(save);
			// Both dialogs are gone once the top UI is null.
			RunUntil(() => UIManager.Instance.getCurUI() == null);

			MPlayerNamedOperation sent = Sent<MPlayerNamedOperation>();
			Assert.Equal(MPlayerNamedOperationConstants.SAVE_PLAYER_NAME, sent.OpType);
			Assert.Equal("p-5", sent.PlayerId);
			Assert.Equal("Rex", sent.ResName);
			// The sex sent is the one the dialog was opened with.
			Assert.Equal(1, sent.PlayerSex);
			Assert.Equal("Rex", app.Variables["NickName"]);
			Assert.Equal("Rex", ((DPlayerProfile)app.Variables["DPlayerProfile"]).NickName_K);
			Assert.Equal("Rex", UIMainController.Instance.playerName.text);
			// The native side is told the role with the player id and the new name.
			Assert.StartsWith("submitLoginGameRole dataType=2,roleId=p-5,roleName=Rex", AndroidNativeCallerImpl.Calls[0]);
		}

		[Fact]
		public void NameTheServerGivesBackOtherwiseIsADuplicateAndTheDialogStays()
		{
			// An empty ResName in the reply is taken as a duplicate.
			StartServer(("MPlayerNamedOperation_2.json", "{\"ResName\": \"\"}"));
			Profile();
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			LoadBundles("Global");
			SaveNameDelegate save = NameDialog("save_king_name", "Rex");

			Click(save);
			RunUntil(() => errors.got.Count > 0);

			Assert.Equal("ui.confirm.error.duplicatedName", errors.got[0]["message"]);
			// The dialog stays on top and no nickname is stored.
			Assert.Same(save.uiRoot, UIManager.Instance.getCurUI());
			Assert.False(app.Variables.ContainsKey("NickName"));
		}

		[Fact]
		public void NamesThatAreEmptyHoldSpacesRunPastSixteenUnitsOrHoldABannedWordAreRefusedUnsent()
		{
			StartServer();
			Profile();
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			LoadBundles("Global");
			SaveNameDelegate save = NameDialog("save_king_name", "");

			// All tried in one dialog within one frame: empty, with a space, seventeen letters,
			// two letters and eight of one wide character, and two holding the banned word heck.
			foreach (string name in new[] { "", "Rex Max", "abcdefghijklmnopq", "ab\u738b\u738b\u738b\u738b\u738b\u738b\u738b\u738b", "oh heck" , "ohheck" })
			{
				save.playerName.value = name;
				Click(save);
			}
			// Left unclicked so its length can be read: two letters and seven of the wide
			// character measure 16, where eight were refused as too long.
			save.playerName.value = "ab\u738b\u738b\u738b\u738b\u738b\u738b\u738b";
			Engine.RunFrames(2);

			// The banned-word check raises its error at once, the others on the next frame.
			Assert.Equal(new object[] { "ui.word.invalid", "ui.confirm.error.emptyName", "ui.word.invalid", "ui.confirm.error.too.longer", "ui.confirm.error.too.longer", "ui.word.invalid" },
				errors.got.ConvertAll(e => e["message"]));
			Assert.Equal(16, save.getStringLength(save.playerName.value));
			// Posts counts the requests the server took; no name reached it.
			Assert.Equal(0, server.Posts);
		}

		[Fact]
		public void RenamingTheRulerUsesUpARenamePropAndWithoutOneNothingIsSent()
		{
			// The reply renames the player and brings prop-66 to a count of 0.
			StartServer(("MPlayerNamedOperation_3.json", "{\"PlayerProfile\": {\"Id_I\": \"p-5\", \"NickName_K\": \"Max\", \"Mark\": 3}, \"ResPropList\": [{\"Id_I\": \"pr-1\", \"RefId\": \"prop-66\", \"PropNum\": 0}]}"));
			Profile();
			LoadBundles("Global");
			AssetBundle.RegisterAsset("MainUI", Prefabs.Make<UIMainController>("MainUI").gameObject);
			UIMainController.createMainUI();
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			DProp renameProp = new DProp();
			renameProp.Id_I = "pr-1";
			renameProp.RefId = "prop-66";
			renameProp.PropNum = 0;
			// A rename prop with none left.
			app.Variables["PropList"] = new List<DProp> { renameProp };
			// The ruler detail screen sits under the dialog and takes the new name after the
			// rename.
			UIKingDetailController detail = Prefabs.Make<UIKingDetailController>("UIKingDetail");
			AssetBundle.RegisterAsset("UIKingDetail", detail.gameObject);
			UIManager.Instance.pushUI("Global", "UIKingDetail");
			SaveNameDelegate save = NameDialog("change_king_name", "Max");

			Click(save);
			Engine.RunFrames(2);
			// With no rename prop the refusal comes and nothing is posted.
			Assert.Equal("ui.confirm.error.change name prop is not enough", Assert.Single(errors.got)["message"]);
			Assert.Equal(0, server.Posts);
			// One rename prop lets the same click send CHANGE_NAME.
			renameProp.PropNum = 1;
			Click(save);
			// Waits until the dialog is no longer on top.
			RunUntil(() => UIManager.Instance.getCurUI() != save.uiRoot);

			Assert.Equal(MPlayerNamedOperationConstants.CHANGE_NAME, Sent<MPlayerNamedOperation>().OpType);
			Assert.Equal("Max", UIManager.Instance.getCurUI().GetComponent<UIKingDetailController>().kingName.text);
			Assert.Equal("Max", UIMainController.Instance.playerName.text);
			Assert.Equal("Max", app.Variables["NickName"]);
			// The cached prop takes the reply's count of 0.
			Assert.Equal(0, ((DProp)((System.Collections.IList)app.Variables["PropList"])[0]).PropNum);
		}

		[Fact]
		public void RenamingTheGuildShowsTheNewNameOnItsScreens()
		{
			// The reply holds no name, so the name the screens show comes from what was typed.
			StartServer(("MGuildOperation_15.json", "{\"Guild\": {\"Id_I\": \"g-1\", \"Mark\": 2}}"));
			Profile();
			DProp renameProp = new DProp();
			// A guild rename prop, with one left.
			renameProp.RefId = "prop-67";
			renameProp.PropNum = 1;
			app.Variables["PropList"] = new List<DProp> { renameProp };
			UIGuildIManageController manage = Prefabs.Make<UIGuildIManageController>("UIGuildManage");
			AssetBundle.RegisterAsset("UIGuildManage", manage.gameObject);
			GuildSceneController scene = Prefabs.Make<GuildSceneController>("GuildScene");
			scene.guildUI = Prefabs.Make<UIGuildController>("UIGuild");
			// The guild scene is reached through SceneCtrl, so its guild screen can show the new
			// name too.
			app.Variables["SceneCtrl"] = scene;
			LoadBundles("Global");
			UIManager.Instance.pushUI("Global", "UIGuildManage");
			SaveNameDelegate save = NameDialog("change_guild_name", "Lions");

			Click(save);
			RunUntil(() => UIManager.Instance.getCurUI() != save.uiRoot);

			MGuildOperation sent = Sent<MGuildOperation>();
			Assert.Equal(MGuildOperationConstants.CHANGE_NAME, sent.OpType);
			Assert.Equal("Lions", sent.GuildName);
			Assert.Equal("Lions", UIManager.Instance.getCurUI().GetComponent<UIGuildIManageController>().guildName.text);
			Assert.Equal("Lions", scene.guildUI.guildName.text);
		}

		[Fact]
		public void GuildAnnouncementIsSentAsTypedUnlessItHoldsABannedWordAndTheReplyIsShown()
		{
			StartServer(("MGuildOperation_16.json", "{\"Guild\": {\"Id_I\": \"g-1\", \"Announcement\": \"Raid at nine\"}}"));
			Profile();
			DGuild guild = new DGuild();
			guild.Id_I = "g-1";
			app.Variables["DGuild"] = guild;
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			UIGuildIManageController manage = Prefabs.Make<UIGuildIManageController>("UIGuildManage");
			// The input edits the guildAnnouncement label, so the label shows what is typed.
			manage.announcementInput.label = manage.guildAnnouncement;
			manage.announcementInput.gameObject.AddComponent<BoxCollider>();
			// Two state objects, Show then Edit, which setAnnouncementState switches between.
			manage.announcementState = new[] { Prefabs.Child(manage.gameObject, "Show"), Prefabs.Child(manage.gameObject, "Edit") };
			manage.setAnnouncementState();
			setAnncouncementDelegate save = Prefabs.Child(manage.gameObject, "SaveAnnouncement").AddComponent<setAnncouncementDelegate>();
			save.uiRootCtrl = manage;

			// Holds the banned word heck, so it is refused before anything is sent.
			manage.announcementInput.value = "what the heck";
			Click(save);
			Engine.RunFrames(2);
			Assert.Equal("ui.word.invalid", Assert.Single(errors.got)["message"]);
			Assert.Equal(0, server.Posts);
			manage.announcementInput.value = "Raid at nine";
			Click(save);
			// guildData is set when the reply is read.
			RunUntil(() => manage.guildData != null);

			MGuildOperation sent = Sent<MGuildOperation>();
			Assert.Equal(MGuildOperationConstants.SET_ANNOUNCEMENT, sent.OpType);
			Assert.Equal("g-1", sent.GuildId);
			Assert.Equal(1, sent.AnnouncementType);
			Assert.Equal("Raid at nine", sent.Announcement);
			Assert.Equal("Raid at nine", ((DGuild)app.Variables["DGuild"]).Announcement);
			// After the reply the Show state is active again and the label shows the server's
			// text.
			Assert.True(manage.announcementState[0].activeSelf);
			Assert.Equal("Raid at nine", manage.guildAnnouncement.text);
		}

		// Facebook login and bind through the native SDK bridge.

		[Fact]
		public void FacebookLoginAndBindGoToTheNativeSdkWithTheLoginScreenKeptForItsAnswer()
		{
			// The login screen is needed only as the controller the native answer goes back to.
			LoginScreen(World("w-1", "First", 0, 1, ""));
			FaceBookDelegate facebook = new GameObject("Facebook").AddComponent<FaceBookDelegate>();
			facebook.loginRoot = login.gameObject;
			FaceBookBindDelegate bind = new GameObject("Bind").AddComponent<FaceBookBindDelegate>();
			bind.loginRoot = login.gameObject;
			AndroidNativeCallerImpl.Calls.Clear();
			login.account.value = "ann001";
			login.password.value = "secret1";

			// Login sends just the channel id and mode; bind adds the account and password typed
			// in the login inputs.
			Click(facebook);
			Click(bind);

			Assert.Equal(new[] {
				"login {\"loginChannelId\":\"FB\",\"loginMode\":\"login\"}",
				"login {\"loginChannelId\":\"FB\",\"loginMode\":\"bind\",\"account\":\"ann001\",\"password\":\"secret1\"}" },
				AndroidNativeCallerImpl.Calls);
			// The controller is kept in Variables as sdkloginctrl for the native side's answer.
			Assert.Same(login, app.Variables["sdkloginctrl"]);
		}

		[Fact]
		public void FacebookBindRefusesAnEmptyAccountOrPasswordBeforeTheSdk()
		{
			LoginScreen(World("w-1", "First", 0, 1, ""));
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			FaceBookBindDelegate bind = new GameObject("Bind").AddComponent<FaceBookBindDelegate>();
			bind.loginRoot = login.gameObject;
			AndroidNativeCallerImpl.Calls.Clear();

			// An empty account is refused, then an empty password, each before any native call.
			login.account.value = "";
			login.password.value = "secret1";
			Click(bind);
			login.account.value = "ann001";
			login.password.value = "";
			Click(bind);
			Engine.RunFrames(2);

			Assert.Equal(new object[] { "ui.error.usernameError", "ui.error.pwdError" }, errors.got.ConvertAll(e => e["message"]));
			Assert.Empty(AndroidNativeCallerImpl.Calls);
		}

		/// <summary>The "CommonConfirm" prefab: a ConfirmDialogue with its text label.</summary>
		private static void RegisterConfirmDialog()
		{
			// The prefab the confirm dialog action pushes; its text label shows the dialog's
			// string, as the quick login test reads it.
			GameObject prefab = Prefabs.Make("CommonConfirm");
			prefab.AddComponent<ConfirmDialogue>().textLabel = Prefabs.Child(prefab, "Text").AddComponent<UILabel>();
			AssetBundle.RegisterAsset("CommonConfirm", prefab);
		}
	}
}
