/*
 * Drives the game's start from the entry object that Program.CreateEntry builds, then advances the
 * engine frame by frame until the expected scene or text appears. StreamingAssets is read from the
 * test output folder, and each test gets its own temporary persistent folder. The constructor
 * clears the engine, the static ResourceManager instance and both remote asset tools, so a test
 * starts with nothing loaded from an earlier one. Dispose resets the engine again and deletes the
 * temporary folder. The tests cover four paths: a saved gateway, the address panel, switching
 * language and the language buttons.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The start as the player makes it: entry object, shipped StreamingAssets, frames.</summary>
	public class StartTests : IDisposable
	{
		/// <summary>
		/// Persistent-data folder for this test only, named with a new GUID each time so runs do
		/// not share saved files; it is deleted in Dispose.
		/// </summary>
		private readonly string persistent;

		public StartTests()
		{
			Engine.Reset();
			// ResourceManager keeps its singleton in a private static field, so reflection sets it
			// to null; the next use then builds a fresh instance.
			typeof(FennoDex.Resource.ResourceManager).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
			AssetFileToolManager.remoteAssetFileTool = null;
			AssetFileToolManager.remoteSettingTxtAssetFileTool = null;
			// The files copied beside the test binaries serve as the game's StreamingAssets
			// folder.
			UnityEngine.Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
			// The "N" format writes the GUID as 32 hex digits with no dashes, which keeps the
			// folder name plain.
			persistent = Path.Combine(Path.GetTempPath(), "game-start-" + Guid.NewGuid().ToString("N"));
			UnityEngine.Application.persistentDataPath = persistent;
		}

		public void Dispose()
		{
			Engine.Reset();
			// The folder exists only if the start wrote something, so it is checked before
			// deleting; the recursive delete also removes its contents.
			if (Directory.Exists(persistent))
				Directory.Delete(persistent, true);
		}

		/// <summary>
		/// TryGetValue leaves scene null when the key is absent, and "as string" also gives null
		/// for a non-string value, so callers see null until a scene is set.
		/// </summary>
		private static string Scene()
		{
			object scene;
			FennoDexApplication.Instance.Variables.TryGetValue("current_scene", out scene);
			return scene as string;
		}

		private static string Text(string key)
		{
			// Indexes the loaded LitJson string table; before the config has loaded,
			// Config["string"] is null and the lookup fails.
			return (string)((LitJson.JsonData)FennoDexApplication.Instance.Config["string"])[key];
		}

		private static void RunUntil(Func<bool> done)
		{
			// Fails the test if the condition is still false after 500 frames, rather than looping
			// forever.
			Assert.True(Engine.RunFramesUntil(done, 500));
		}

		[Fact]
		public void StartWithASavedGatewayReachesTheLaunchScene()
		{
			// With GateIp saved in PlayerPrefs, the start uses it as the url and goes on to Launch
			// without showing the address panel.
			PlayerPrefs.SetString("GateIp", "http://127.0.0.1:1/");
			GameObject entry = Program.CreateEntry();

			RunUntil(() => Scene() == "Launch");

			Assert.Equal("http://127.0.0.1:1/", FennoDexApplication.Instance.Variables["url"]);
			// The default language is cht, and its string table is the one loaded.
			Assert.Equal("cht", K0Util.language);
			Assert.Equal("載入配置", Text("loading.loadconfig"));
			Assert.Equal(2, AssetFileToolManager.innerStaticAssetFileTool.assetCells.Count);
			// Launch sits directly under the entry object, while the frame and the address panel
			// stay hidden.
			Assert.Same(entry.transform, entry.transform.Find("Launch").parent);
			Assert.False(entry.transform.Find("frame").gameObject.activeSelf);
			Assert.False(entry.transform.Find("remoteObj").gameObject.activeSelf);
		}

		private static T Widget<T>(GameObject parent, string name) where T : Component
		{
			GameObject go = new GameObject(name);
			go.transform.SetParent(parent.transform, false);
			return go.AddComponent<T>();
		}

		[Fact]
		public void WithoutAGatewayTheAddressPanelShowsAndItsChoiceLaunches()
		{
			GameObject entry = Program.CreateEntry();
			GameObject panel = entry.transform.Find("remoteObj").gameObject;
			// The panel's controller and every widget it reads are built by hand, each widget as a
			// named child of the panel.
			UIGateIpChooseController chooser = panel.AddComponent<UIGateIpChooseController>();
			chooser.launcher = entry.GetComponent<Launcher>();
			chooser.serverTypeObj = Widget<UIPopupList>(panel, "serverType").gameObject;
			chooser.serverTypeObj.GetComponent<UIPopupList>().items = new List<string> { "local", "normal", "custom" };
			chooser.localGateIpObj = Widget<UIPopupList>(panel, "local").gameObject;
			chooser.normalGateIpObj = Widget<UIPopupList>(panel, "normal").gameObject;
			chooser.customGateIpObj = Widget<UIInput>(panel, "custom").gameObject;
			chooser.channelLoginToggle = Widget<UIToggle>(panel, "channel");
			chooser.show999Toggle = Widget<UIToggle>(panel, "show999");
			chooser.excuteNewb = Widget<UIToggle>(panel, "newb");

			// With no GateIp saved, two frames are enough for the start to show the panel; no
			// scene is set yet.
			Engine.RunFrames(2);
			Assert.True(panel.activeSelf);
			Assert.Null(Scene());

			chooser.onChange("custom");
			chooser.customGateIpObj.GetComponent<UIInput>().value = "127.0.0.1:1";
			chooser.onSubmit();
			RunUntil(() => Scene() == "Launch");

			Assert.False(panel.activeSelf);
			Assert.Equal("http://127.0.0.1:1", FennoDexApplication.Instance.Variables["url"]);
			Assert.Equal("127.0.0.1:1", PlayerPrefs.GetString("SelectIp"));
			Assert.Equal(2, PlayerPrefs.GetInt("ServerType"));
		}

		/// <summary>Records the events that fire it.</summary>
		private class RecordingAction : NormalAction
		{
			/// <summary>
			/// Each event that fired this action, in order; tests check the count and the Param
			/// values.
			/// </summary>
			public readonly List<IEvent> got = new List<IEvent>();
			public override void execute(IEvent e)
			{
				base.execute(e);
				got.Add(e);
				// Finishes straight after recording, so the action completes within the same
				// event.
				finish();
			}
		}

		[Fact]
		public void SwitchingLanguageLoadsItsStringsAndRestartsTheLanguageComponents()
		{
			PlayerPrefs.SetString("GateIp", "http://127.0.0.1:1/");
			GameObject entry = Program.CreateEntry();
			// The language atlas holder is registered as the "languageAtlas" asset before any
			// frame runs, so the start can load it. It maps cht and en to two distinct atlases,
			// which lets Assert.Same detect the switch.
			GameObject atlases = new GameObject("languageAtlas");
			UISpriteLanguageController atlasCtrl = atlases.AddComponent<UISpriteLanguageController>();
			UIAtlas cht = new UIAtlas();
			UIAtlas en = new UIAtlas();
			atlasCtrl.atlases = new UISpriteLanguageController.AtlasCollection();
			atlasCtrl.atlases.param.Add(new UISpriteLanguageController.LanguageAtlasItem { key = "cht", atlas = cht });
			atlasCtrl.atlases.param.Add(new UISpriteLanguageController.LanguageAtlasItem { key = "en", atlas = en });
			AssetBundle.RegisterAsset("languageAtlas", atlases);
			RunUntil(() => Scene() == "Launch");

			// The label and the sprite are created after Launch; one frame lets their language
			// components apply the current language's text and atlas.
			GameObject label = new GameObject("Title");
			UILabel text = label.AddComponent<UILabel>();
			label.AddComponent<UITextLanguageController>().textId = "loading.loadconfig";
			GameObject icon = new GameObject("Icon");
			UISprite sprite = icon.AddComponent<UISprite>();
			icon.AddComponent<UISpriteLanguage>();
			Engine.RunFrames(1);
			Assert.Equal("載入配置", text.text);
			Assert.Same(cht, sprite.atlas);

			entry.GetComponent<Launcher>().SwitchLanguage("en");
			// SwitchLanguage loads the en strings in later frames, so the test waits for the label
			// to change.
			RunUntil(() => text.text == "Loading config");

			Assert.Equal("en", K0Util.language);
			// A second key confirms the whole en table replaced the cht table, not only the
			// watched text.
			Assert.Equal("Loading resources", Text("loading.loadgglobal"));
			Assert.Same(en, sprite.atlas);
		}

		[Fact]
		public void LanguageButtonsOpenTheLanguageList()
		{
			PlayerPrefs.SetString("GateIp", "http://127.0.0.1:1/");
			GameObject entry = Program.CreateEntry();
			RunUntil(() => Scene() == "Launch");
			// Two processors listen for Game.PopUI: one on the entry object, and one on the home
			// root stored in Variables["HomeRoot"]. The login button must reach the first with
			// bundle "Launch", and the home button the second with bundle "Home".
			ActionProcessor processor = entry.AddComponent<ActionProcessor>();
			RecordingAction popUI = new GameObject("PopUI").AddComponent<RecordingAction>();
			popUI.fireKey = "Game.PopUI";
			popUI.actionType = ActionType.AT_REPEAT;
			processor.actionList = new ActionCollection();
			processor.actionList.Param.Add(new ActionCollectionItem { Action = popUI });
			GameObject home = new GameObject("HomeRoot");
			ActionProcessor homeProcessor = home.AddComponent<ActionProcessor>();
			RecordingAction homePopUI = new GameObject("HomePopUI").AddComponent<RecordingAction>();
			homePopUI.fireKey = "Game.PopUI";
			homeProcessor.actionList = new ActionCollection();
			homeProcessor.actionList.Param.Add(new ActionCollectionItem { Action = homePopUI });
			FennoDexApplication.Instance.Variables["HomeRoot"] = home;

			new GameObject("LoginLanguage").AddComponent<LoginSwitchLanguageDelegate>().SendMessage("OnClick");
			new GameObject("HomeLanguage").AddComponent<SwitchLanguageDelegate>().SendMessage("OnClick");
			Engine.RunFrames(1);

			// Assert.Single shows that each processor received exactly one event from the two
			// clicks.
			Assert.Equal("UILanguageList", Assert.Single(popUI.got).Param["uiName"]);
			Assert.Equal("Launch", popUI.got[0].Param["bundleName"]);
			Assert.Equal("Home", Assert.Single(homePopUI.got).Param["bundleName"]);
		}
	}
}
