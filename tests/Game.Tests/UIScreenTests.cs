/*
 * Drives the shared screen flow end to end. Each test loads bundles, registers prefabs under asset
 * names and binds an action to an event on the application object through OnApplication. It then
 * acts by clicking delegate components, raising game events or calling UIManager directly. Results
 * are read from the top of UIManager's stack through getCurUI: RecordingScreen captures init
 * params and RecordingListener captures the fire keys of finished actions. Closing steps are
 * followed by Engine.RunFrames(1), because Unity destroys objects at the end of a frame, and the
 * "x == null" assertions only hold after that.
 */
using System.Collections.Generic;
using System.IO;
using com.message.thrift.city;
using com.model.thrift.global;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The common screens: opening them from buttons and events, closing them, and the error and
	/// confirm dialogs, with the actions on the application object as the game's scenes wire them.
	/// </summary>
	public class UIScreenTests : GameTestBase
	{
		/// <summary>A screen's controller that keeps the params it is given.</summary>
		private class RecordingScreen : UIController
		{
			/// <summary>
			/// Every param init receives, in call order. A test that expects exactly one init call
			/// checks it with Assert.Single, so a second call fails the test.
			/// </summary>
			public readonly List<object> got = new List<object>();
			public override void init(object param)
			{
				got.Add(param);
			}
		}

		/// <summary>Keeps the fire keys of the actions that finished on its object.</summary>
		private class RecordingListener : ActionListener
		{
			/// <summary>
			/// Fire keys in the order their actions finished. The assertions compare whole
			/// sequences, so an action that finishes twice shows up as a duplicate.
			/// </summary>
			public readonly List<string> finished = new List<string>();
			public override void onActionFinished(string eveName)
			{
				finished.Add(eveName);
			}
		}

		/// <summary>
		/// The prefab's name is also its asset key; the tests check that an opened screen's name
		/// equals this key.
		/// </summary>
		private static void RegisterScreen(string name)
		{
			GameObject prefab = new GameObject(name);
			prefab.AddComponent<RecordingScreen>();
			AssetBundle.RegisterAsset(name, prefab);
		}

		/// <summary>
		/// Sets worldPositionStays to false and parents the child under the prefab, so the widget
		/// belongs to the prefab hierarchy and is cloned with it when the prefab is instantiated.
		/// </summary>
		private static T Widget<T>(GameObject parent, string name) where T : Component
		{
			GameObject go = new GameObject(name);
			go.transform.SetParent(parent.transform, false);
			return go.AddComponent<T>();
		}

		/// <summary>The "CommonConfirm" prefab: a ConfirmDialogue with its text label.</summary>
		private static void RegisterConfirmDialog()
		{
			GameObject prefab = new GameObject("CommonConfirm");
			UILabel text = Widget<UILabel>(prefab, "Text");
			// textLabel must point at the child label, since every dialog test reads the shown
			// message from textLabel.text.
			prefab.AddComponent<ConfirmDialogue>().textLabel = text;
			AssetBundle.RegisterAsset("CommonConfirm", prefab);
		}

		private static RecordingScreen Screen(GameObject ui)
		{
			return ui.GetComponent<RecordingScreen>();
		}

		/// <summary>
		/// Returns null when no screen is open or when the top screen is not a dialog, which lets
		/// RunUntil poll it while waiting for an error dialog.
		/// </summary>
		private static ConfirmDialogue Dialog()
		{
			GameObject top = UIManager.Instance.getCurUI();
			return top == null ? null : top.GetComponent<ConfirmDialogue>();
		}

		private static void Click(Component button)
		{
			button.gameObject.SendMessage("OnClick");
		}

		private static void Raise(string name, GameObject target, params (string key, object value)[] param)
		{
			// Copies each key/value pair into the event's Param before pushEventAndExcute runs it
			// against target. In this file, target is always appObject, where OnApplication bound
			// the actions.
			GameEvent e = LuaUtil.createGameEvent(name);
			foreach (var (key, value) in param)
				e.Param.Add(key, value);
			EventManager.Instance.pushEventAndExcute(e, target);
		}

		// Open a screen from a button or an event.

		[Fact]
		public void ButtonAndEventOpenTheirScreensWithTheirParam()
		{
			LoadBundles("Global", "Home");
			RegisterScreen("UIBag");
			RegisterScreen("UIHeroInfo");
			app.Variables["current_scene"] = "Home";
			OnApplication<PopUIAction>("Game.PopUI");
			PopUIDelegate bagButton = new GameObject("BagButton").AddComponent<PopUIDelegate>();
			bagButton.uiName = "UIBag";
			bagButton.bundleName = "Home";
			// transData reaches the screen two ways, as init's param and as the controller's
			// transData, and both are asserted below.
			bagButton.transData = "page-2";
			Dictionary<string, object> hero = new Dictionary<string, object> { { "heroId", "h7" } };

			Click(bagButton);
			GameObject bag = UIManager.Instance.getCurUI();
			// The param goes in by reference: Assert.Same below checks that the screen received
			// this very dictionary.
			Raise("Game.PopUI", appObject, ("uiName", "UIHeroInfo"), ("bundleName", "Global"), ("param", hero));
			GameObject info = UIManager.Instance.getCurUI();

			Assert.Equal("UIBag", bag.name);
			Assert.Equal(new object[] { "page-2" }, Screen(bag).got);
			Assert.Equal("page-2", Screen(bag).transData);
			Assert.Equal("UIHeroInfo", info.name);
			Assert.Same(hero, Assert.Single(Screen(info).got));
			Assert.Same(hero, Screen(info).transData);
		}

		[Fact]
		public void RulesPanelJoinsTheNumberedRuleStrings()
		{
			LoadBundles("Global");
			GameObject prefab = new GameObject("UIGeneralRule");
			UIGeneralRuleController rules = prefab.AddComponent<UIGeneralRuleController>();
			rules.title = Widget<UILabel>(prefab, "Title");
			rules.content = Widget<UILabel>(prefab, "Content");
			AssetBundle.RegisterAsset("UIGeneralRule", prefab);
			Strings("{\"rule.arena.title\": \"Arena rules\", \"rule.arena.1\": \"One fight a day.\", " +
				"\"rule.arena.2\": \"Winners rise.\", \"rule.arena.3\": \"Rewards at noon.\", \"rule.arena.4\": \"unused\"}");
			OpenGeneralRuleDelegate button = new GameObject("RuleButton").AddComponent<OpenGeneralRuleDelegate>();
			// num is 3 while four numbered strings exist, so rule.arena.4 must not appear. Each of
			// the first three strings is followed by a newline, which gives "One fight a
			// day.\nWinners rise.\nRewards at noon.\n".
			button.num = 3;
			button.str = "rule.arena.";
			button.title = "rule.arena.title";

			Click(button);

			UIGeneralRuleController shown = UIManager.Instance.getCurUI().GetComponent<UIGeneralRuleController>();
			Assert.Equal("One fight a day.\nWinners rise.\nRewards at noon.\n", shown.content.text);
			Assert.Equal("Arena rules", shown.title.text);
		}

		// Close screens.

		[Fact]
		public void CloseButtonsCloseOneLayerOrDropTheRecipesAndCloseTheirLayers()
		{
			LoadBundles("Home");
			foreach (string name in new[] { "UIKitchen", "UIRecipes", "UIRecipeDetail", "UIFoodInfo" })
				RegisterScreen(name);
			// pushUI returns each instance, so the test can later check which layers were
			// destroyed and which one is on top.
			GameObject kitchen = UIManager.pushUI("Home", "UIKitchen", null);
			GameObject recipes = UIManager.pushUI("Home", "UIRecipes", null);
			GameObject detail = UIManager.pushUI("Home", "UIRecipeDetail", null);
			GameObject info = UIManager.pushUI("Home", "UIFoodInfo", null);
			// The big close button must leave these variables in place, while the recipe close
			// removes both.
			app.Variables["caipu"] = "recipe-3";
			app.Variables["caipu1"] = "recipe-5";
			BigCloseButtonDelegate close = new GameObject("Close").AddComponent<BigCloseButtonDelegate>();
			CloseDlgDelegate closeRecipes = new GameObject("CloseRecipes").AddComponent<CloseDlgDelegate>();
			// With detail on top after the first close, popUINumber 2 removes detail and recipes
			// and leaves kitchen on top.
			closeRecipes.popUINumber = 2;

			Click(close);
			// One frame lets the destroyed screen compare equal to null before the check.
			Engine.RunFrames(1);

			Assert.True(info == null);
			Assert.Same(detail, UIManager.Instance.getCurUI());
			Assert.True(app.Variables.ContainsKey("caipu"));

			Click(closeRecipes);
			Engine.RunFrames(1);

			Assert.True(detail == null);
			Assert.True(recipes == null);
			Assert.False(kitchen == null);
			Assert.Same(kitchen, UIManager.Instance.getCurUI());
			Assert.False(app.Variables.ContainsKey("caipu"));
			Assert.False(app.Variables.ContainsKey("caipu1"));
		}

		// Error and confirm dialogs.

		[Fact]
		public void ServerErrorReachesThePlayerAsTheLocalizedMessageAndConfirmClosesIt()
		{
			LoadBundles("Global");
			RegisterConfirmDialog();
			Strings("{\"ui.error.gem\": \"Not enough gems\"}");
			// The error's message is a string key, not text; the dialog is expected to show that
			// key's localized string.
			StartServer(("MGemOperation.json", "{\"error\": {\"code\": \"1001\", \"message\": \"ui.error.gem\"}}"));
			OnApplication<PopErrorAction>(FrameworkEventType.COMMON_ERROR);
			RecordingListener listener = appObject.AddComponent<RecordingListener>();
			bool handled = false;
			HttpRequest gem = HttpRequest.createInstance(typeof(MGemOperation));
			// An error reply must not reach HandleMessage, as asserted below.
			gem.HandleMessage = req => handled = true;

			HttpTransport.Instance.post(gem);
			// The reply comes back over HTTP, so the test polls until the dialog is on top.
			RunUntil(() => Dialog() != null);
			ConfirmDialogue dialog = Dialog();

			Assert.Equal("Not enough gems", dialog.textLabel.text);
			Assert.Equal("CommonConfirm", dialog.name);
			Assert.False(handled);
			// The COMMON_ERROR action stays unfinished while its dialog is open and finishes only
			// after confirm.
			Assert.Empty(listener.finished);

			dialog.onConfirm();
			Engine.RunFrames(1);

			Assert.True(dialog == null);
			// The dialog was the only screen, so the stack is empty afterwards.
			Assert.Null(UIManager.Instance.getCurUI());
			Assert.Equal(new[] { FrameworkEventType.COMMON_ERROR }, listener.finished);
		}

		[Fact]
		public void ConfirmDialogShowsTheMessageAndEachButtonRunsItsOwnCallbackAndFinishes()
		{
			LoadBundles("Global");
			RegisterConfirmDialog();
			Strings("{\"ui.confirm.sell\": \"Sell {0} for {1} gold?\"}");
			OnApplication<PopConfirmDlgAction>(UIManager.POP_CONFIRM_DLG);
			RecordingListener listener = appObject.AddComponent<RecordingListener>();
			List<string> calls = new List<string>();

			// The trailing arguments fill {0} and {1} in order, so "Sword", 30 gives "Sell Sword
			// for 30 gold?". The first callback runs on confirm and the second on cancel.
			UIManager.Instance.popConfirmDlg("ui.confirm.sell", () => calls.Add("sell"), () => calls.Add("keep"), "CommonConfirm", "Sword", 30);
			ConfirmDialogue first = Dialog();
			Assert.Equal("Sell Sword for 30 gold?", first.textLabel.text);
			first.onConfirm();
			Engine.RunFrames(1);

			UIManager.Instance.popConfirmDlg("ui.confirm.sell", () => calls.Add("sell"), () => calls.Add("keep"), "CommonConfirm", "Shield", 12);
			ConfirmDialogue second = Dialog();
			Assert.Equal("Sell Shield for 12 gold?", second.textLabel.text);
			// Cancel on the second dialog runs "keep", so calls ends as sell then keep. The action
			// finishes once per dialog.
			second.onCancel();
			Engine.RunFrames(1);

			Assert.True(first == null);
			Assert.True(second == null);
			Assert.Equal(new[] { "sell", "keep" }, calls);
			Assert.Equal(new[] { UIManager.POP_CONFIRM_DLG, UIManager.POP_CONFIRM_DLG }, listener.finished);
		}

		[Fact]
		public void NoticeDialogsShowTheirLocalizedTextAndCloseOnEitherButton()
		{
			LoadBundles("Global");
			RegisterConfirmDialog();
			RegisterScreen("UITask");
			Strings("{\"ui.confirm.name.founctionNotOpen\": \"Opens at level 10\", \"ui.task.Not.Satisfied\": \"Task not ready\"}");
			OnApplication<FounctionNotOpenAction>("Game.FounctionNotOpen");
			OnApplication<NotSatisfiedAction>("Game.NotSatisfied");
			RecordingListener listener = appObject.AddComponent<RecordingListener>();
			// UITask sits under both notices and must be on top again once they close.
			GameObject task = UIManager.pushUI("Global", "UITask", null);

			Raise("Game.FounctionNotOpen", appObject);
			ConfirmDialogue notOpen = Dialog();
			Assert.Equal("Opens at level 10", notOpen.textLabel.text);
			notOpen.onConfirm();
			Engine.RunFrames(1);

			Raise("Game.NotSatisfied", appObject);
			ConfirmDialogue notSatisfied = Dialog();
			Assert.Equal("Task not ready", notSatisfied.textLabel.text);
			notSatisfied.onCancel();
			Engine.RunFrames(1);

			Assert.True(notOpen == null);
			Assert.True(notSatisfied == null);
			Assert.Same(task, UIManager.Instance.getCurUI());
			Assert.Equal(new[] { "Game.FounctionNotOpen", "Game.NotSatisfied" }, listener.finished);
		}

		/// <summary>
		/// Start, input and server views stay active and only registerView is inactive; the dialog
		/// tests check their buttons against this state.
		/// </summary>
		private static LoginController LoginScreen()
		{
			GameObject login = new GameObject("Login");
			LoginController ctrl = login.AddComponent<LoginController>();
			ctrl.startView = View(login, "Start");
			ctrl.inputView = View(login, "Input");
			ctrl.serverView = View(login, "Server");
			ctrl.registerView = View(login, "Register");
			ctrl.registerView.SetActive(false);
			return ctrl;
		}

		private static GameObject View(GameObject parent, string name)
		{
			GameObject view = new GameObject(name);
			view.transform.SetParent(parent.transform, false);
			return view;
		}

		[Fact]
		public void PlayerInfoErrorConfirmOpensRegistrationOfTheLoginScreenItCameFrom()
		{
			LoadBundles("Global");
			RegisterConfirmDialog();
			Strings("{\"ui.playerInfo.error\": \"No such player\"}");
			OnApplication<ErrorInfoAction>("Game.playerInfo.error");
			RecordingListener listener = appObject.AddComponent<RecordingListener>();
			LoginController login = LoginScreen();

			// The login controller travels in the event's loginCtrl param, which is how the action
			// reaches the screen it switches.
			Raise("Game.playerInfo.error", appObject, ("loginCtrl", login));
			ConfirmDialogue dialog = Dialog();
			Assert.Equal("No such player", dialog.textLabel.text);
			dialog.onConfirm();
			Engine.RunFrames(1);

			Assert.True(dialog == null);
			// Confirm switches to registration: registerView is shown and the start and input
			// views are hidden.
			Assert.True(login.registerView.activeSelf);
			Assert.False(login.startView.activeSelf);
			Assert.False(login.inputView.activeSelf);
			Assert.Equal(new[] { "Game.playerInfo.error" }, listener.finished);
		}

		// The rules these screens rest on.

		[Fact]
		public void HelpAndSettingsButtonsOpenTheirGlobalScreensOnTheNextFrame()
		{
			LoadBundles("Global");
			RegisterScreen("UICommon-help");
			RegisterScreen("UIOption");
			OnApplication<PopUIAction>("Game.PopUI");

			Click(new GameObject("Help").AddComponent<BigHelpDelegate>());
			// The help screen is not open in the same frame as the click; it appears one frame
			// later.
			Assert.Null(UIManager.Instance.getCurUI());
			Engine.RunFrames(1);
			GameObject help = UIManager.Instance.getCurUI();
			Click(new GameObject("Settings").AddComponent<OpenSettingDelegate>());
			Engine.RunFrames(1);
			GameObject option = UIManager.Instance.getCurUI();

			Assert.Equal("UICommon-help", help.name);
			// Both screens open without data, so init gets a single null.
			Assert.Equal(new object[] { null }, Screen(help).got);
			Assert.Equal("UIOption", option.name);
			Assert.Equal(new object[] { null }, Screen(option).got);
			// Opening settings on top leaves the help screen alive.
			Assert.False(help == null);
		}

		[Fact]
		public void PopUIHandsTheScreenItsEventCallbackAndFinishesEvenWhenItsBundleIsNotLoaded()
		{
			LoadBundles("Global");
			RegisterScreen("UIShop");
			PopUIAction popUI = OnApplication<PopUIAction>("Game.PopUI");
			RecordingListener listener = appObject.AddComponent<RecordingListener>();
			string called = null;
			// The callback goes in as the "Event" param, and the screen's uiEvent calls it with
			// the given string.
			UIController.callBack onBuy = p => called = p;

			Raise("Game.PopUI", appObject, ("uiName", "UIShop"), ("bundleName", "Global"), ("Event", onBuy));
			GameObject shop = UIManager.Instance.getCurUI();
			shop.GetComponent<UIController>().uiEvent("item-4");
			// The World bundle is never loaded. This request opens nothing and leaves UIShop on
			// top, yet its action still finishes and the waiting indicator stays hidden.
			Raise("Game.PopUI", appObject, ("uiName", "UIMap"), ("bundleName", "World"));

			Assert.Equal("item-4", called);
			Assert.Same(shop, UIManager.Instance.getCurUI());
			Assert.Equal(new[] { "Game.PopUI", "Game.PopUI" }, listener.finished);
			Assert.False(UIManager.waiting.isShow);
		}

		[Fact]
		public void RulesPanelWithNoRulesShowsOnlyTheTitle()
		{
			LoadBundles("Global");
			GameObject prefab = new GameObject("UIGeneralRule");
			UIGeneralRuleController rules = prefab.AddComponent<UIGeneralRuleController>();
			rules.title = Widget<UILabel>(prefab, "Title");
			rules.content = Widget<UILabel>(prefab, "Content");
			// Preset text shows that the panel clears content when there are no rules, rather than
			// keeping the prefab's text.
			rules.content.text = "from the prefab";
			AssetBundle.RegisterAsset("UIGeneralRule", prefab);
			Strings("{\"rule.title\": \"Rules\", \"rule.1\": \"unused\"}");
			// num is not set here, and no rule is shown even though rule.1 exists.
			OpenGeneralRuleDelegate button = new GameObject("RuleButton").AddComponent<OpenGeneralRuleDelegate>();
			button.str = "rule.";
			button.title = "rule.title";

			Click(button);

			UIGeneralRuleController shown = UIManager.Instance.getCurUI().GetComponent<UIGeneralRuleController>();
			Assert.Equal("", shown.content.text);
			Assert.Equal("Rules", shown.title.text);
		}

		[Fact]
		public void ErrorDialogFillsThePlaceholdersAndShowsAKeyWithoutAStringAsItIs()
		{
			LoadBundles("Global");
			RegisterConfirmDialog();
			Strings("{\"ui.error.level\": \"Needs level {0}\"}");
			OnApplication<PopErrorAction>(FrameworkEventType.COMMON_ERROR);

			// 12 fills {0}, which gives "Needs level 12".
			UIManager.Instance.popErrorDlg("ui.error.level", 12);
			ConfirmDialogue level = Dialog();
			string levelText = level.textLabel.text;
			level.onCancel();
			Engine.RunFrames(1);
			// A key with no localized string is shown as the key text itself.
			UIManager.Instance.popErrorDlg("ui.error.unknown");

			Assert.Equal("Needs level 12", levelText);
			Assert.True(level == null);
			Assert.Equal("ui.error.unknown", Dialog().textLabel.text);
		}

		[Fact]
		public void ConfirmDialogComesFromTheLaunchBundleBeforeGlobalIsLoaded()
		{
			// Only Launch is loaded, yet the dialog still opens, so CommonConfirm is found without
			// Global.
			LoadBundles("Launch");
			RegisterConfirmDialog();
			Strings("{\"ui.error.net\": \"Network lost\"}");
			OnApplication<PopErrorAction>(FrameworkEventType.COMMON_ERROR);

			UIManager.Instance.popErrorDlg("ui.error.net");

			Assert.Equal("Network lost", Dialog().textLabel.text);
		}

		[Fact]
		public void ASecondRequestWhileADialogIsOpenIsDroppedAndTheCallbacksRunOnce()
		{
			LoadBundles("Global");
			RegisterConfirmDialog();
			Strings("{\"ui.confirm.quit\": \"Quit?\", \"ui.confirm.buy\": \"Buy?\"}");
			OnApplication<PopConfirmDlgAction>(UIManager.POP_CONFIRM_DLG);
			int quits = 0;
			int buys = 0;

			UIManager.Instance.popConfirmDlg("ui.confirm.quit", () => quits++);
			ConfirmDialogue dialog = Dialog();
			// This request arrives while the quit dialog is open and is dropped: buys stays 0 and
			// the label keeps "Quit?".
			UIManager.Instance.popConfirmDlg("ui.confirm.buy", () => buys++);
			dialog.onConfirm();
			// A second confirm on the same dialog must not run the callback again, so quits stays
			// 1.
			dialog.onConfirm();
			Engine.RunFrames(1);

			Assert.Equal("Quit?", dialog.textLabel.text);
			Assert.Equal(1, quits);
			Assert.Equal(0, buys);
			Assert.Null(UIManager.Instance.getCurUI());
		}

		[Fact]
		public void PlayerInfoErrorCancelKeepsTheLoginScreenAndShowsTheKeyWithoutStrings()
		{
			LoadBundles("Global");
			RegisterConfirmDialog();
			OnApplication<ErrorInfoAction>("Game.playerInfo.error");
			RecordingListener listener = appObject.AddComponent<RecordingListener>();
			LoginController login = LoginScreen();

			Raise("Game.playerInfo.error", appObject, ("loginCtrl", login));
			ConfirmDialogue dialog = Dialog();
			// No Strings are loaded, so the raw key is shown.
			Assert.Equal("ui.playerInfo.error", dialog.textLabel.text);
			dialog.onCancel();
			Engine.RunFrames(1);

			Assert.True(dialog == null);
			// Cancel leaves the login screen as it was: registration stays hidden and the start
			// view stays shown.
			Assert.False(login.registerView.activeSelf);
			Assert.True(login.startView.activeSelf);
			Assert.Equal(new[] { "Game.playerInfo.error" }, listener.finished);
		}
	}
}
