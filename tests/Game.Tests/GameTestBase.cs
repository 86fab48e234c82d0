using System;
using System.Collections.Generic;
using System.IO;
using com.model.thrift.global;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Application;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// Starts each test the way the program starts: a fresh engine, the application object with
	/// FennoDexApplication, and the data paths in a folder of the test's own.
	/// </summary>
	public abstract class GameTestBase : IDisposable
	{
		protected readonly string dir;
		protected readonly GameObject appObject;
		protected readonly FennoDexApplication app;
		protected GameServer.Server server;
		private readonly TextWriter console = Console.Out;
		private readonly StringWriter log = new StringWriter();

		protected GameTestBase()
		{
			// What the game logs is kept, so a test fails when a reply handler threw (the transport only logs it).
			Console.SetOut(TextWriter.Synchronized(log));
			Engine.Reset();
			// The resource manager is a plain singleton: a fresh one for the fresh engine.
			typeof(FennoDex.Resource.ResourceManager).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
			// So are the main screen, the player-data cache and the UI manager: each test's game makes its own.
			typeof(UIMainController).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
			typeof(K0Util).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
			typeof(FennoDex.UI.UIManager).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
			dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			UnityEngine.Application.streamingAssetsPath = Path.Combine(dir, "StreamingAssets");
			UnityEngine.Application.persistentDataPath = Path.Combine(dir, "persistent");
			Directory.CreateDirectory(UnityEngine.Application.streamingAssetsPath);
			appObject = new GameObject("Scene");
			app = appObject.AddComponent<FennoDexApplication>();
		}

		/// <summary>
		/// Ships blank bundles in StreamingAssets/res, listed in the inner res list, and loads them
		/// through the resource manager as the game does.
		/// </summary>
		protected void LoadBundles(params string[] bundles)
		{
			app.Constant["load_from_local"] = false;
			string list = "version=1\nappVersion=1.0\n";
			foreach (string b in bundles)
			{
				WriteFile("StreamingAssets/res/" + b + ".unity3d", "");
				list += b + ".unity3d\th-" + b + "\t" + b + ".unity3d\t0\n";
			}
			AssetFileToolManager.innerStaticAssetFileTool = AssetFileTool.LoadFromString(list);
			int loaded = 0;
			foreach (string b in bundles)
				FennoDex.Resource.ResourceManager.Instance.loadBundle(b, name => loaded++);
			RunUntil(() => loaded == bundles.Length);
		}

		/// <summary>Writes a file under the test's folder and gives its path.</summary>
		protected string WriteFile(string relativePath, string text)
		{
			string path = Path.Combine(dir, relativePath);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
			return path;
		}

		/// <summary>
		/// Starts the game server stand-in on a free loopback port with the test's own data files
		/// and points the client at it.
		/// </summary>
		protected void StartServer(params (string file, string json)[] data)
		{
			Directory.CreateDirectory(Path.Combine(dir, "server"));
			foreach (var (file, json) in data)
				WriteFile("server/" + file, json);
			server = new GameServer.Server(Path.Combine(dir, "server"));
			server.Start(0);
			PointClientAt(server.Url);
		}

		/// <summary>The server address as the client reads it: the "url" variable and the root config's first entry.</summary>
		protected void PointClientAt(string url)
		{
			DRootConfig root = new DRootConfig();
			DServer entry = new DServer();
			entry.Url = "";
			root.Server = new List<DServer> { entry };
			app.Config["DRootConfig"] = root;
			app.Variables["url"] = url;
		}

		/// <summary>Records the parameters of the events it is fired by.</summary>
		protected class RecordingAction : NormalAction
		{
			public readonly List<Dictionary<string, object>> got = new List<Dictionary<string, object>>();
			public override void execute(IEvent e)
			{
				base.execute(e);
				got.Add(new Dictionary<string, object>(e.Param));
				finish();
			}
		}

		/// <summary>Puts the action on a processor of the application object, fired by fireKey, as the scenes wire the game's actions.</summary>
		protected T OnApplication<T>(string fireKey) where T : AbstractAction
		{
			ActionProcessor processor = appObject.AddComponent<ActionProcessor>();
			T action = new GameObject(typeof(T).Name).AddComponent<T>();
			action.fireKey = fireKey;
			action.actionType = ActionType.AT_REPEAT;
			processor.actionList = new ActionCollection();
			processor.actionList.Param.Add(new ActionCollectionItem { Action = action });
			return action;
		}

		/// <summary>Puts a config table in Config["spec"] under its short type name, as the config load leaves it.</summary>
		protected void Table<T>(params T[] rows)
		{
			if (!app.Config.ContainsKey("spec"))
				app.Config["spec"] = new Dictionary<string, Dictionary<string, object>>();
			Dictionary<string, object> table = new Dictionary<string, object>();
			foreach (T row in rows)
				table[(string)typeof(T).GetProperty("Id").GetValue(row)] = row;
			((Dictionary<string, Dictionary<string, object>>)app.Config["spec"])[typeof(T).Name] = table;
		}

		/// <summary>
		/// The main screen of the home scene, with the widgets its updates read and the chat panel
		/// it shows, created and initialised as the home scene does.
		/// </summary>
		protected void ShipMainUI()
		{
			UIMainController main = Prefabs.Make<UIMainController>("MainUI");
			foreach (string part in new[] { "zuida", "xianyou" })
				Prefabs.Child(main.powerRoot.gameObject, part).AddComponent<UILabel>();
			Prefabs.Child(main.powerRoot.gameObject, "Progress Bar").AddComponent<UISlider>();
			for (int i = 0; i <= 15; i++)
				Prefabs.Child(main.vipLevelParent.gameObject, i.ToString());
			main.icon.AddComponent<BoxCollider>();
			AssetBundle.RegisterAsset("MainUI", main.gameObject);
			new GameObject("UIChat").AddComponent<UIChatController>().transform.SetParent(UIManager.Instance.uiMainAttach, false);
			UIMainController.createMainUI();
			Engine.RunFrames(1);
			UIMainController.Instance.init();
		}

		/// <summary>
		/// The "UIBagHeroList" screen of the Global bundle: its item (stars, property labels, the
		/// hero figure, click handler), the bag toggle and the job toggles (all, warrior, wizard,
		/// priest), each refiltering on a click.
		/// </summary>
		protected static void ShipHeroList(GameObject heroFigure)
		{
			UIHeroCommonListItemController item = Prefabs.Make<UIHeroCommonListItemController>("UIHeroCommonListItem");
			for (int i = 1; i <= 5; i++)
				Prefabs.Child(item.starRoot.gameObject, "xing-" + i);
			for (int i = 0; i < 4; i++)
				item.battlePropretyLabels[i] = Prefabs.Child(item.gameObject, "property" + i).AddComponent<UILabel>();
			item.roleRoot = heroFigure;
			Prefabs.Child(item.gameObject, "button").AddComponent<UIHeroCommonListDelegate>().rootCtrl = item;
			UIBagHeroListController list = Prefabs.Make<UIBagHeroListController>("UIBagHeroList");
			list.itemPrefab = item.gameObject;
			list.gridTrans.gameObject.AddComponent<UIGrid>();
			list.state.transform.SetParent(Prefabs.Child(list.gameObject, "stateCaption").transform, false);
			list.heroBagToggles.Add(Toggle(list, "heroToggle", true));
			for (int job = 0; job <= 3; job++)
				list.jobToggles.Add(Toggle(list, "job" + job, job == 0));
			AssetBundle.RegisterAsset("UIBagHeroList", list.gameObject);
		}

		private static UIToggle Toggle(UIHeroListController list, string name, bool on)
		{
			GameObject go = Prefabs.Child(list.gameObject, name);
			go.AddComponent<HeroListToggleDelegate>().uiRootCtrl = list;
			UIToggle toggle = go.AddComponent<UIToggle>();
			toggle.value = on;
			return toggle;
		}

		/// <summary>Moves a widget into a new group of its parent, which the screen shows or hides.</summary>
		private static GameObject Group(Component widget, string name)
		{
			GameObject group = Prefabs.Child(widget.transform.parent.gameObject, name);
			widget.transform.SetParent(group.transform, false);
			return group;
		}

		/// <summary>The "UICombatPrepare" screen of the Global bundle: slot and season king items, shown or hidden groups, buttons, and the "RA" avatar art.</summary>
		protected void ShipPrepareScreen()
		{
			UICombatPrepareItemController item = Prefabs.Make<UICombatPrepareItemController>("UICombatPrepareItem");
			Group(item.foodIcon, "food");
			for (int i = 1; i <= 5; i++)
				Prefabs.Child(item.starRoot.gameObject, "xing-" + i);
			item.roleRoot = Prefabs.Make<UIHeroController>("UIHero").gameObject;
			Prefabs.Child(item.info, "remove").AddComponent<SetTeamDelegate>().uiRoot = item.gameObject;
			// The season's king item: his figure and his season battle properties.
			UICombatPrepareKingItemController king = Prefabs.Make<UICombatPrepareKingItemController>("UICombatPrepareKingItem");
			king.kingRoot = Prefabs.Make<UIKingdomController>("UIKingdomRoot").gameObject;
			king.property = new UILabel[4];
			for (int i = 0; i < 4; i++)
				king.property[i] = Prefabs.Child(king.gameObject, "property" + i).AddComponent<UILabel>();

			UICombatPrepareController screen = Prefabs.Make<UICombatPrepareController>("UICombatPrepare");
			screen.itemPrefab = item.gameObject;
			screen.kingSeasonKingItem = king.gameObject;
			screen.gridTrans.gameObject.AddComponent<UIGrid>();
			Group(screen.reviveFoodIcon, "reviveFood");
			Group(screen.passiveSkillName, "passiveSkill");
			Group(screen.fightForce, "fightForceCaption").AddComponent<UILabel>();
			screen.startBattleButton.AddComponent<ToBattleDelegate>().uiRootCtrl = screen;
			screen.confirmArenaTeamButton.AddComponent<SaveBattleArrayDelegate>().rootCtrl = screen;
			Prefabs.Child(screen.gameObject, "autoAllocate").AddComponent<AutoAllocateDelegate>().uiRootCtrl = screen;
			Prefabs.Child(screen.gameObject, "fetterButton").AddComponent<OpenBattlePerpareFetterDelegate>().fetter = screen.fetterTrans.gameObject;
			AssetBundle.RegisterAsset("UICombatPrepare", screen.gameObject);

			RoleAvatorController avatar = Prefabs.Make<RoleAvatorController>("RA");
			avatar.gameObjectParam = new GameObjectCollection();
			avatar.gameObjectParam.param.Add(new GameObjectCollectionItem { key = "A-MO-1", obj = Prefabs.Child(avatar.gameObject, "A-MO-1") });
			AssetBundle.RegisterAsset("RA", avatar.gameObject);
		}

		protected void Strings(string json)
		{
			app.Config["string"] = LitJson.JsonMapper.ToObject(json);
		}

		protected static void RunUntil(Func<bool> done, int maxFrames = 3000)
		{
			Assert.True(Engine.RunFramesUntil(done, maxFrames), "condition not reached in " + maxFrames + " frames");
		}

		public virtual void Dispose()
		{
			if (server != null)
				server.Stop();
			Engine.Reset();
			try
			{
				Directory.Delete(dir, true);
			}
			catch (IOException)
			{
			}
			Console.SetOut(console);
			string logged = log.ToString();
			int at = logged.IndexOf("process handler eror");
			Assert.True(at < 0, at < 0 ? "" : "a reply handler threw: " + logged.Substring(at, Math.Min(1500, logged.Length - at)));
		}
	}
}
