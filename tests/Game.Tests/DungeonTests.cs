/*
 * Drives the world chapter list and the underground dungeon layers by building the Home and World
 * objects by hand, registering spec rows and app variables, then clicking delegates or firing
 * events and asserting on what the server received and what the scene shows. The constructor fills
 * the shared lists and records (spec, dungeons, heroes, city, profile); app.Variables and
 * app.Config hold these same objects, so a test changes them directly and the game code sees the
 * change. Each test that talks to the server first calls StartServer with canned JSON replies
 * named by message and operation, then calls Home with its layers, because Home appends them to
 * the shared list and lays them out. Sent, TopUI, Layer and Team read results back, and Record
 * captures the events fired under a key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.model.thrift.global;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Scene;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// World chapters and the dungeon layers under the home city, against the game server stand-in with
	/// each test's own replies: the chapter list and switching chapters; a layer turned normal, the idle
	/// layer view, fights ended and a shown monster fought, a layer opened with diamonds and a new layer
	/// opened after a chapter; filling and leaving a layer's team; collecting a layer's box, all finished
	/// layers at once, a friend's box and the hero-book chests.
	/// </summary>
	public class DungeonTests : GameTestBase
	{
		/// <summary>
		/// Spec rows by type name, then by Id. Config["spec"] holds this same dictionary, so rows
		/// that Row adds later, including inside a test as ShipChapterList does, land in the
		/// dictionary the config holds.
		/// </summary>
		private readonly Dictionary<string, Dictionary<string, object>> spec = new Dictionary<string, Dictionary<string, object>>();
		/// <summary>
		/// The same list is stored as "DungeonList". Home appends to it, and the tests check that a
		/// layer's data is an entry of it after a server reply.
		/// </summary>
		private readonly List<DDungeon> dungeons = new List<DDungeon>();
		/// <summary>
		/// Stored as "HeroList"; each test adds its heroes through H, and the auto-fill tests clear
		/// or reassign them between clicks.
		/// </summary>
		private readonly List<DHero> heroes = new List<DHero>();
		/// <summary>
		/// FightDungeon starts empty, so no layer counts toward the fight limit until a test fills
		/// it. Mark starts at 1 so a reply carrying Mark 2 can be seen to have landed.
		/// </summary>
		private readonly DCity city = new DCity { Id_I = "city-1", FightDungeon = new List<string>(), Mark = 1 };
		/// <summary>
		/// CurRes[0] is the gold that the main screen's gold label shows (1500 after the
		/// collect-all reply). CurRes[1] is the diamonds, which the box test lowers to 19, one
		/// short of the price.
		/// </summary>
		private readonly DPlayerProfile profile = new DPlayerProfile { Id_I = "p-1", Level_K = 1, CurRes = new List<long> { 1000, 50 }, Mark = 1 };
		private HomeController home;
		private UIMainController main;

		public DungeonTests()
		{
			app.Constant["load_from_local"] = false;
			app.Config["spec"] = spec;
			// Only this key gets text. The message asserts elsewhere compare the raw keys carried
			// by the recorded events.
			Strings("{\"ui.do.you.use.diamond\": \"Open it now with diamonds?\"}");
			LoadBundles("Home", "Global", "World");
			// Three layer rows share the two monsters and box pool "pool-1". The RefIds that D
			// builds ("dungeon-" plus the layer) point at these rows.
			for (int layer = 1; layer <= 3; layer++)
				Row(new IDungeon { Id = "dungeon-" + layer, Layer = layer, Attribute = 1, MonsterList = new[] { "mon-1", "mon-2" }, DungeonBoxRefId = "pool-1", Time = new long[] { 60, 120, 180 }, AttackList = new[] { 10 } });
			foreach (string id in new[] { "mon-1", "mon-2" })
				Row(new IMonster { Id = id, Type = "m-1", Volume = 1, BattleProperty = new int[6], ExtendProperty = new float[0] });
			// The box test reads a price of 20 diamonds, the same value as the last entry here.
			Row(new IDungeonBoxPool { Id = "pool-1", OpenBoxCum = new long[] { 100, 0, 20 } });
			// Home reads this row by reflection into the main screen's private constInfo field.
			Row(new IConstant { Id = "constant-20", Value = 999999 });
			Row(new IPlayer { Id = "1", Power = 60, Exp1 = 100 });
			Row(new IHeroStarUp { Id = "star-1-0" });
			// One shared empty array serves every hero's Fetters and CycleSkill.
			string[] none = new string[0];
			// Heroes of role (job) 1, 2 and 3; their battle value 0 is BattleProperty[0] at level 1, star 1.
			foreach (var (id, job, power, defend) in new[] { ("hero-w", 1, 30f, 50f), ("hero-w2", 1, 60f, 10f), ("hero-m", 2, 40f, 0f), ("hero-m2", 2, 90f, 0f), ("hero-p", 3, 20f, 0f) })
				Row(new IHero { Id = id, Job = job, Star = 1, Gift = "null", ElementMain = 1, BattleProperty = new[] { power, defend, 100, 0, 0, 0 }, BattleIncrease = new float[6],
					BattleIncreaseby10 = new float[6], ElementProperty = new int[5], Fetters = none, CycleSkill = none });
			// Stored by reference. MeanwhileDungeonlimit 2 is the limit that the fight-limit check
			// meets once city.FightDungeon holds two layers. The friend test later overwrites
			// isFriendHome with true and adds its own F-prefixed entries.
			foreach (var (key, value) in new (string, object)[] { ("isFriendHome", false), ("current_scene", "Home"), ("DCity", city), ("DPlayerProfile", profile),
				("DungeonList", dungeons), ("HeroList", heroes), ("DKingdom", new DKingdom { Id_I = "k1" }), ("DGlobalProfile", new DGlobalProfile { MeanwhileDungeonlimit = 2 }), ("idx", 0), ("DBag", new DBag()),
				("HeroBagList", new List<DHero>()), ("HeroChipList", new List<DChip>()) })
				app.Variables[key] = value;
			// Lets screens close: several tests assert TopUI() is null after an action pops its
			// screen.
			OnApplication<PopUIAction>("Game.PopUI");
		}

		/// <summary>
		/// A second row of the same type and Id replaces the first. TryAdd keeps the inner
		/// dictionary once it exists. The row must have a string property named Id, or the lookup
		/// or the cast throws.
		/// </summary>
		private void Row(object row)
		{
			// Creates the bucket for this row type only on its first row.
			spec.TryAdd(row.GetType().Name, new Dictionary<string, object>());
			spec[row.GetType().Name][(string)row.GetType().GetProperty("Id").GetValue(row)] = row;
		}

		/// <summary>
		/// Builds a layer with Id "d-n", RefId "dungeon-n", State 4 and one box type. Team heroes
		/// get RefId equal to their Id. The team follows fightState and mark as params, so a caller
		/// lists heroes only after giving both; for example, D(2, 1, 1, "h-2") is layer 2,
		/// fighting, with the single hero h-2.
		/// </summary>
		private static DDungeon D(int layer, int fightState = 0, long mark = 1, params string[] team) => new DDungeon { Id_I = "d-" + layer, RefId = "dungeon-" + layer, Layer = layer,
			State = 4, FightState = fightState, Mark = mark, BoxType = new List<int> { 3 }, TotalCollect = new Dictionary<string, long>(),
			Heros = team.Select(h => new DDungeonHero { Id_I = h, RefId = h }).ToList() };

		/// <summary>
		/// A level 1, star 1 hero. An empty dungeon means the hero is free. buff goes into
		/// BattleBuff[0], which the auto-fill ranking adds to battle value 0.
		/// </summary>
		private static DHero H(string id, string refId, string dungeon = "", double buff = 0) => new DHero { Id_I = id, RefId = refId, Level = 1, Star = 1, DungeonId = dungeon, Mark = 1,
			BattleBuff = new List<double> { buff, 0, 0, 0, 0, 0 }, ElementBuff = new List<int> { 0, 0, 0, 0, 0 } };

		/// <summary>
		/// Lets the JSON replies use single quotes. Any apostrophe inside a value would also become
		/// a double quote.
		/// </summary>
		private static string J(string json) => json.Replace('\'', '"');
		/// <summary>
		/// The most recent request of type T, or null if none was sent, so each assert reads the
		/// latest operation.
		/// </summary>
		private T Sent<T>() where T : class => server.Received.LastOrDefault(m => m is T) as T;
		private static GameObject TopUI() => UIManager.Instance.getCurUI();
		/// <summary>
		/// Layers are children of undergroundRoot named "1" to "3", as Home creates them.
		/// </summary>
		private DungeonController Layer(int layer) => home.undergroundRoot.Find(layer.ToString()).GetComponent<DungeonController>();
		/// <summary>
		/// Walks a slash path, reusing children that exist and creating missing ones with
		/// Prefabs.Child, then returns the component on the last one, adding it if absent. For
		/// example, "m-1/walk1/1" makes three nested objects and puts the component on "1".
		/// </summary>
		private static T Child<T>(GameObject parent, string path) where T : Component
		{
			GameObject obj = parent;
			foreach (string name in path.Split('/'))
				obj = obj.transform.Find(name) != null ? obj.transform.Find(name).gameObject : Prefabs.Child(obj, name);
			return obj.GetComponent<T>() ?? obj.AddComponent<T>();
		}

		private static void Parts<T>(GameObject parent, params string[] paths) where T : Component
		{
			foreach (string path in paths)
				Child<T>(parent, path);
		}

		/// <summary>Raises the event with its parameters on target, as the game's callers do.</summary>
		private static void Fire(string name, GameObject target, params (string key, object value)[] param)
		{
			// Parameters are added under their keys before the event is pushed, so the handling
			// action reads them on its first run.
			GameEvent e = LuaUtil.createGameEvent(name);
			foreach (var (key, value) in param)
				e.Param.Add(key, value);
			EventManager.Instance.pushEventAndExcute(e, target);
		}

		private RecordingAction Record(string fireKey) => OnApplication<RecordingAction>(fireKey);

		/// <summary>Wires the action on target, as the scene data does, fired by fireKey.</summary>
		private static T Wire<T>(GameObject target, string fireKey) where T : AbstractAction
		{
			// The action lives on its own GameObject named by the key. AT_REPEAT lets it run on
			// every firing, not just once.
			T action = new GameObject(fireKey).AddComponent<T>();
			action.fireKey = fireKey;
			action.actionType = ActionType.AT_REPEAT;
			// The processor on target carries a one-item action list holding the action.
			target.AddComponent<ActionProcessor>().actionList = new ActionCollection { Param = { new ActionCollectionItem { Action = action } } };
			return action;
		}

		/// <summary>
		/// The Home scene with its underground as the scene data has it: layers "1" to "3" 700 apart below the
		/// city, each with its challenge button, hero root, drop anchor, box figure and monsters "1" and "2"
		/// standing in m-n/walk1 beside the coin anchor; the main screen; then the layers laid out by adjustDungeon.
		/// </summary>
		private void Home(params DDungeon[] layers)
		{
			// The layers must be in the shared list before the scene is built and adjustDungeon
			// runs.
			dungeons.AddRange(layers);
			GameObject root = Prefabs.Child(appObject, "Home");
			home = root.AddComponent<HomeController>();
			// The camera starts at y 320, half of cameraSizeY, above the city.
			home.cameraSizeY = 640;
			(home.cameraTrans = Prefabs.Child(Prefabs.Child(root, "CameraRoot"), "Camera").transform).localPosition = new Vector3(0, 320, -10);
			(home.cameraInst, home.cameraObject) = (home.cameraTrans.gameObject.AddComponent<SceneCamera>(), home.cameraTrans.gameObject);
			(home.undergroundRoot = Prefabs.Child(root, "Underground").transform).localPosition = new Vector3(0, -1000, 0);
			home.undergroundRoot.gameObject.AddComponent<UndergroundController>().homeCtrl = home;
			// One box template serves as boxPrefab for every layer; creatBox clones it under the
			// layer's drop anchor.
			DungeonBoxController box = Prefabs.Make<DungeonBoxController>("DungeonBox");
			box.gameObject.AddComponent<Animator>();
			Child<tk2dSpriteAnimator>(box.gameObject, "xiangzi");
			for (int layer = 1; layer <= 3; layer++)
			{
				GameObject obj = Prefabs.Child(home.undergroundRoot.gameObject, layer.ToString());
				obj.transform.localPosition = new Vector3(0, -700 * (layer - 1), 0);
				DungeonController ctrl = obj.AddComponent<DungeonController>();
				(ctrl.monsterRoot, ctrl.roleRoot, ctrl.dropAnchor, ctrl.boxPrefab) = (Prefabs.Child(obj, "monsters").transform, Prefabs.Child(obj, "roles").transform, Prefabs.Child(obj, "drop").transform, box.gameObject);
				// Monster slots 1 and 2 under "m-1/walk1/1" and "m-2/walk1/2", each with a bubble
				// child as its topBubble, which the state tests switch on and off.
				for (int slot = 1; slot <= 2; slot++)
					Child<HomeMonsterController>(ctrl.monsterRoot.gameObject, "m-" + slot + "/walk1/" + slot).topBubble = Child<Transform>(ctrl.monsterRoot.gameObject, "m-" + slot + "/walk1/" + slot + "/bubble").gameObject;
				(ctrl.challenageCtrl = Prefabs.Make<DungeonChallenageController>("challenge")).transform.SetParent(obj.transform, false);
				ctrl.challenageCtrl.dungeonCtrl = ctrl;
			}
			main = Prefabs.Make<UIMainController>("MainUI");
			foreach (string label in new[] { "zuida", "xianyou" })
				Prefabs.Child(main.powerRoot.gameObject, label).AddComponent<UILabel>();
			Prefabs.Child(main.powerRoot.gameObject, "Progress Bar").AddComponent<UISlider>();
			Prefabs.Child(main.friendRightBottom, "Background").AddComponent<UISprite>();
			main.friendRightBottom.AddComponent<UIButton>();
			// Private fields are set directly: constInfo from the spec row, and the static
			// _instance so that code reaching the main screen through it finds this object.
			typeof(UIMainController).GetField("constInfo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, FennoDex.Application.FennoDexApplication.getSpecItem<IConstant>("constant-20"));
			typeof(UIMainController).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, main);
			(home.mainUIObject, app.Variables["HomeRoot"]) = (main.gameObject, root);
			// Lays the layers out from their data, then one frame lets components start.
			home.adjustDungeon();
			Engine.RunFrames(1);
		}

		/// <summary>
		/// The dungeon info panel (inactive, as no script of the repository opens it): five hero slots with their
		/// job, element, link and leave button, the monster slot with its anchors, and the figures it makes.
		/// </summary>
		private UIUndergroundInfoController Panel(DDungeon shown)
		{
			// Builds five hero slots. Each has a "quxiao" leave button whose uiRoot is the panel,
			// which the leave test clicks by slot number.
			UIUndergroundInfoController panel = Prefabs.Make<UIUndergroundInfoController>("UIUndergroundInfo");
			for (int i = 1; i <= 5; i++)
			{
				GameObject slot = Child<Animator>(panel.iconRoot.gameObject, i.ToString()).gameObject;
				Parts<UISprite>(slot, "guang1", "anchor", "zhiyedi/?", "zhiyedi/zhiye", "shuxingdi/shuxing");
				Parts<UILabel>(slot, "shuxingdi/Label");
				Parts<UISprite>(panel.matchingRoot.gameObject, "di" + i + "/lian");
				Child<LeaveDungeonTeamDelegate>(slot, "quxiao").uiRoot = panel.gameObject;
			}
			Parts<UILabel>(panel.dpsRoot.gameObject, "shuzi1");
			panel.shangzhen.AddComponent<UIButton>();
			panel.shadow = Enumerable.Range(1, 5).Select(i => Prefabs.Child(panel.gameObject, "shadow" + i)).ToArray();
			panel.time = Enumerable.Range(1, 3).Select(i => Child<UILabel>(panel.gameObject, "time" + i)).ToArray();
			Parts<Transform>(panel.mIconRoot.gameObject, "1/zhegai/1", "1/zhegai/2", "1/zhegai/3", "1/shunsha", "1/shijiandi", "1/Progress Bar", "1/anchor1", "1/anchor2", "1/anchor3", "1/anchor4");
			Parts<UIButton>(panel.mIconRoot.gameObject, "1/gongji");
			Parts<UILabel>(panel.mIconRoot.gameObject, "1/mingzidi1/mingzi");
			(panel.heroRoot, panel.monsterRoot) = (Prefabs.Make<UIHeroController>("UIRoleRoot").gameObject, Prefabs.Make<UIDungeonMonsterController>("UIDungeonMonster").gameObject);
			// Fills the panel from the given layer; heroDataTable then holds its team by slot.
			panel.dungeonInfo(shown);
			return panel;
		}

		/// <summary>
		/// Team in slot order, compared with the order of HeroIdList sent by auto-fill.
		/// </summary>
		private static string[] Team(UIUndergroundInfoController panel) => panel.heroDataTable.OrderBy(kv => kv.Key).Select(kv => kv.Value.data.Id_I).ToArray();

		// The chapter list and switching chapters.

		/// <summary>The chapter list of "World": its grid and the entry, whose button switches to its chapter.</summary>
		private void ShipChapterList()
		{
			// Registered as an asset so the open-list delegate can push it. The entry template's
			// "#" texts get the chapter number, which the first chapter test reads as "Chapter 2".
			UIWorldChapterController list = Prefabs.Make<UIWorldChapterController>("UIWorldChapter");
			list.gridTrans.gameObject.AddComponent<UIGrid>();
			UIWorldChapterItemController item = Prefabs.Make<UIWorldChapterItemController>("UIWorldChapterItem");
			(item.chapterName.text, item.lockedText.text) = ("Chapter #", "Clear chapter # first");
			item.textures = new Texture[] { new Texture(), new Texture(), new Texture() };
			Prefabs.Child(item.gameObject, "go").AddComponent<WorldSwitchChapterDelegate>().uiRootCtrl = item;
			list.worldChapterItem = item.gameObject;
			AssetBundle.RegisterAsset("UIWorldChapter", list.gameObject);
			// Chapters 1 to 3 each have one level row.
			foreach (var (id, layer) in new[] { ("level-1-1", 1), ("level-2-1", 2), ("level-3-1", 3) })
				Row(new ILevel { Id = id, Layer = layer });
			// Levels reached lie in chapters 1 and 2 only, so the tests expect chapter 3 locked
			// and chapter 2 open.
			app.Variables["WorldLevelList"] = new List<DLevel> { new DLevel { RefId = "level-1-1" }, new DLevel { RefId = "level-2-1" } };
			// The World scene's controller, showing chapter 1 (inactive: its Start builds the whole map).
			WorldController world = Prefabs.Make<WorldController>("World");
			// Chapter 1 is the one shown, so clicking its entry is expected to switch nothing.
			world.curLayer = 1;
			app.Variables["WorldRoot"] = world.gameObject;
		}

		/// <summary>
		/// Entries are named by chapter number under the list's grid.
		/// </summary>
		private static Transform Entry(int chapter) => TopUI().GetComponent<UIWorldChapterController>().gridTrans.Find(chapter.ToString());

		[Fact]
		public void ChapterButtonListsTheChaptersAndAnOpenOneSwitchesTheWorldScene()
		{
			ShipChapterList();
			RecordingAction switches = Record("Game.SwitchScene");

			new GameObject("chapters").AddComponent<WorldOpenChapterListDelegate>().SendMessage("OnClick");
			// The list opens through the UI stack, so the test waits until it is on top.
			RunUntil(() => TopUI() != null);
			Assert.Equal("UIWorldChapter", TopUI().name);
			UIWorldChapterItemController second = Entry(2).GetComponent<UIWorldChapterItemController>(), third = Entry(3).GetComponent<UIWorldChapterItemController>();
			// Chapter 2 is open with its name filled in. Chapter 3 is locked and its locked text
			// reads "Clear chapter 2 first", naming the chapter before it.
			Assert.Equal(("Chapter 2", false, true, "Clear chapter 2 first"), (second.chapterName.text, second.isLocked, third.isLocked, third.lockedText.text));

			Entry(2).Find("go").SendMessage("OnClick");
			// Two frames let the switch event and the list's closing run.
			Engine.RunFrames(2);

			// Exactly one switch, to the "World" scene, and the list is gone.
			Assert.Equal("World", Assert.Single(switches.got)["sceneName"]);
			Assert.Null(TopUI());
		}

		[Fact]
		public void ALockedChapterIsRefusedTheShownOneIgnoredAndTheWorldToggleAlternatesBetweenTwoChapters()
		{
			ShipChapterList();
			RecordingAction switches = Record("Game.SwitchScene");
			RecordingAction errors = Record(FrameworkEventType.COMMON_ERROR);
			UIManager.pushUI("World", "UIWorldChapter", null);

			// Chapter 3 is locked and raises the error. Chapter 1 is the chapter shown and is
			// ignored, so neither switches.
			Entry(3).Find("go").SendMessage("OnClick");
			Entry(1).Find("go").SendMessage("OnClick");
			Engine.RunFrames(2);
			Assert.Equal("ui.error.chapter is locked", Assert.Single(errors.got)["message"]);
			Assert.Empty(switches.got);
			Assert.Equal("UIWorldChapter", TopUI().name);

			// The world screen's toggle: nothing until the scene's controller is attached, then 2 -> 1 and 1 -> 2.
			SwitchChapterDelegate toggle = Prefabs.Child(Prefabs.Make("UIWorld"), "switch").AddComponent<SwitchChapterDelegate>();
			toggle.uiRootCtrl = toggle.transform.parent.gameObject.AddComponent<UIWorldController>();
			// Clicked before worldCtrl is set, this produces no switch. Only the two switches from
			// the loop are recorded.
			toggle.SendMessage("OnClick");
			toggle.uiRootCtrl.worldCtrl = ((GameObject)app.Variables["WorldRoot"]).GetComponent<WorldController>();
			// Shown 2 switches to "World-Chapter1", and shown 1 to "World-Chapter2".
			foreach (int shown in new[] { 2, 1 })
			{
				toggle.uiRootCtrl.worldCtrl.curLayer = shown;
				toggle.SendMessage("OnClick");
			}
			Assert.Equal(new object[] { "World-Chapter1", "World-Chapter2" }, switches.got.Select(e => e["sceneName"]));
		}

		// Dungeon states.

		[Fact]
		public void OpeningALayerTurnsItNormalOnTheServerBehindTheMaskAndSetsUpItsChallenge()
		{
			// The reply to operation 3 carries Mark 2 for layer 2 and the city, which the waits
			// below watch for.
			StartServer(("MDungeonOperation_3.json", J("{'ResDungeon': {'Id_I': 'd-2', 'RefId': 'dungeon-2', 'Layer': 2, 'State': 4, 'ChallenageState': 1, 'Mark': 2}, 'ResCity': {'Id_I': 'city-1', 'Mark': 2}}")));
			Home(D(1), D(2));
			OpenDungeonAction open = OnApplication<OpenDungeonAction>("Game.OpenDungeon");
			open.switchMask = Prefabs.Child(appObject, "mask");
			tk2dSprite mask = open.switchMask.AddComponent<tk2dSprite>();
			// The mask starts hidden; the action is expected to show and fade it.
			open.switchMask.SetActive(false);

			Fire("Game.OpenDungeon", appObject, ("dungeonCtrl", Layer(2)));
			// After 12 frames the mask is shown at about half alpha, before the reply is handled.
			Engine.RunFrames(12);
			Assert.True(open.switchMask.activeSelf);
			Assert.InRange(mask.color.a, 0.4f, 0.6f);
			RunUntil(() => Layer(2).data.Mark == 2);
			Assert.Equal((MDungeonOperationConstants.CHANGE_TO_NORMAL, "d-2"), (Sent<MDungeonOperation>().OpType, Sent<MDungeonOperation>().DungeonId));
			// Once the reply lands, the city mark is 2 and the mask is fully opaque, and then it
			// hides.
			Assert.Equal((2L, 1f), (home.data.Mark, mask.color.a));
			RunUntil(() => !open.switchMask.activeSelf);

			// The layer still holds the list's entry after the reply, the same object and not a
			// replacement.
			Assert.Same(Layer(2).data, dungeons.Single(d => d.Id_I == "d-2"));
			Assert.Equal("nandu2", Layer(2).challenageCtrl.difficultyIcon.CurrentSprite.name);
			Assert.True(Layer(2).challenageCtrl.gameObject.activeSelf && Layer(2).challenageCtrl.lockSprite.activeSelf);
		}

		[Fact]
		public void IdleButtonGlidesTheCameraDownToTheTopmostIdleLayerAndStaysWhenNoneIsIdle()
		{
			// Layer 1 is fighting (FightState 1) and layers 2 and 3 are idle, so the topmost idle
			// layer is 2.
			Home(D(1, 1), D(2), D(3));
			IdleDungeonDelegate idle = new GameObject("idle").AddComponent<IdleDungeonDelegate>();
			idle.SendMessage("OnClick");
			// The click puts the camera into the idle-glide state; after 30 frames the state has
			// ended.
			Assert.IsType<CameraIdleDungeon>(home.cameraInst.fsm.getCurState());
			Engine.RunFrames(30);

			// Layer 2 stands at -1700; the camera stands 160 below a layer to show it.
			Assert.Equal(new Vector3(0, -1860, -10), home.cameraTrans.localPosition);
			Assert.Null(home.cameraInst.fsm.getCurState());
			// With no layer idle, a second click leaves the camera where it was.
			dungeons.ForEach(d => d.FightState = 2);
			idle.SendMessage("OnClick");
			Engine.RunFrames(30);
			Assert.Equal(new Vector3(0, -1860, -10), home.cameraTrans.localPosition);
		}

		[Fact]
		public void EndingAFightOrFightingTheShownMonsterTurnsTheLayerNormalClearsItsHeroesAndRedrawsItsMonsters()
		{
			// Layer 1 comes back through the list and layer 2 as a single dungeon, both with
			// MonsterIdx 1 and no heroes.
			StartServer(("MDungeonOperation_7.json", J("{'ResDungeonList': [{'Id_I': 'd-1', 'RefId': 'dungeon-1', 'Layer': 1, 'MonsterIdx': 1, 'Mark': 2, 'Heros': []}], 'ResCity': {'Id_I': 'city-1', 'Mark': 2}, " +
				"'ResDungeon': {'Id_I': 'd-2', 'RefId': 'dungeon-2', 'Layer': 2, 'State': 4, 'MonsterIdx': 1, 'Mark': 2, 'Heros': [], 'TotalCollect': {}}}")));
			// Both layers are fighting with one hero each. h-2 is also in HeroList, tied to d-2.
			Home(D(1, 1, 1, "h-1"), D(2, 1, 1, "h-2"));
			heroes.Add(H("h-2", "hero-w", "d-2"));
			// A hero figure under layer 1, which ending the fight is expected to remove.
			Prefabs.Child(Layer(1).roleRoot.gameObject, "fighter").AddComponent<HomeHeroController>();
			// A box on layer 2, which the info panel's fight is expected to hide.
			Layer(2).creatBox(1);
			OnApplication<DungeonFightToNormalAction>("Game.DungeonFightToNormal");

			Fire("Game.DungeonFightToNormal", appObject, ("ctrl", Layer(1)));
			RunUntil(() => dungeons[0].Mark == 2);
			Engine.RunFrames(1);
			MDungeonOperation sent = Sent<MDungeonOperation>();
			// The request carries the layer's own MonsterIdx 0; the reply's MonsterIdx 1 then
			// leaves slot 1's bubble off and slot 2's on.
			Assert.Equal((MDungeonOperationConstants.FIGHT_TO_NORMAL, "d-1", "city-1", 0), (sent.OpType, sent.DungeonId, sent.CityId, sent.MonsterIdx));
			Assert.Empty(Layer(1).roleRoot.GetComponentsInChildren<HeroController>(true));
			Assert.Equal((false, true, 2L), (Layer(1).monsterTable[1].topBubble.activeSelf, Layer(1).monsterTable[2].topBubble.activeSelf, ((DCity)app.Variables["DCity"]).Mark));

			// The info panel's button fights the monster shown: the layer under the home is refreshed, its box hidden, the screens closed.
			UIUndergroundInfoController panel = Panel(dungeons[1]);
			UIManager.pushUI("Home", "UIUndergroundInfo", null);
			Prefabs.Child(panel.gameObject, "shunsha").AddComponent<ShunShaDelegate>().uiRoot = panel.gameObject;
			panel.transform.Find("shunsha").SendMessage("OnClick");
			RunUntil(() => Layer(2).data.Mark == 2);
			Engine.RunFrames(1);
			Assert.Equal((MDungeonOperationConstants.FIGHT_TO_NORMAL, "d-2"), (Sent<MDungeonOperation>().OpType, Sent<MDungeonOperation>().DungeonId));
			// Slot 2's monster holds the layer's refreshed data, and the panel's team is emptied.
			Assert.Same(Layer(2).data, Layer(2).monsterTable[2].dungeonData);
			Assert.False(Layer(2).dropAnchor.Find("box1").gameObject.activeSelf);
			Assert.Empty(panel.heroDataTable);
			Assert.Null(TopUI());
		}

		[Fact]
		public void OpeningWithDiamondsFromTheOpenButtonIsAskedFirstAndSentOnlyWhenConfirmed()
		{
			// The reply to operation 1 bumps layer 2 and the city to Mark 2.
			StartServer(("MDungeonOperation_1.json", J("{'ResDungeon': {'Id_I': 'd-2', 'RefId': 'dungeon-2', 'Layer': 2, 'State': 4, 'Mark': 2}, 'ResCity': {'Id_I': 'city-1', 'Mark': 2}}")));
			Home(D(1), D(2));
			GameObject dialog = Prefabs.Make("CommonConfirm");
			dialog.AddComponent<ConfirmDialogue>().textLabel = Prefabs.Child(dialog, "Text").AddComponent<UILabel>();
			AssetBundle.RegisterAsset("CommonConfirm", dialog);
			// The open button's delegate fires Game.DungeonState, handled here by ShunOpenAction,
			// which asks before sending.
			OnApplication<ShunOpenAction>("Game.DungeonState");
			Prefabs.Child(Layer(2).gameObject, "open").AddComponent<ShunOpenDelegate>().uiRoot = Layer(2).gameObject;
			Layer(2).transform.Find("open").SendMessage("OnClick");
			RunUntil(() => TopUI() != null);

			Assert.Equal("Open it now with diamonds?", TopUI().GetComponent<ConfirmDialogue>().textLabel.text);
			// Cancelling posts nothing and closes the dialog; the next click asks again.
			TopUI().GetComponent<ConfirmDialogue>().onCancel();
			Engine.RunFrames(3);
			Assert.Equal((0, null), (server.Posts, TopUI()));
			Layer(2).transform.Find("open").SendMessage("OnClick");
			RunUntil(() => TopUI() != null);
			TopUI().GetComponent<ConfirmDialogue>().onConfirm();
			RunUntil(() => Layer(2).data.Mark == 2);

			MDungeonOperation sent = Sent<MDungeonOperation>();
			// Only the confirmed open is sent, for layer d-2 with diamonds.
			Assert.Equal((MDungeonOperationConstants.GET_DUMGEON_INFO, "city-1", "d-2", true), (sent.OpType, sent.CityId, sent.DungeonId, sent.UseDiamond));
			Assert.Equal(2L, home.data.Mark);
			Assert.Null(TopUI());
		}

		[Fact]
		public void AFinishedChapterOpensTheNextLayerOnlyWhileItLiesAboveTheHighestChapterReached()
		{
			// The reply adds d-3 to the city's dungeon list, which Home's list reaches by three
			// entries.
			StartServer(("MDungeonOperation_2.json", J("{'ResDungeon': {'Id_I': 'd-3', 'RefId': 'dungeon-3', 'Layer': 3, 'Mark': 1}, 'ResCity': {'Id_I': 'city-1', 'Mark': 2, 'DungeonList': ['d-1', 'd-2', 'd-3']}}")));
			// The city owns two layers, so the next layer to open is 3, as underMark shows.
			city.DungeonList = new List<string> { "d-1", "d-2" };
			Home(D(1), D(2));
			Assert.Equal(3, ((DungeonController)app.Variables["underMark"]).layer);

			// Each battle scene brings its own action, which runs once (it never finishes).
			OnApplication<FinishChaperAction>("Game.FinishChapter");
			// The highest level reached is in chapter 3, which is not above layer 3, so nothing is
			// sent.
			app.Variables["WorldLevelList"] = new List<DLevel> { new DLevel { RefId = "level-3-4" } };
			Fire("Game.FinishChapter", appObject, ("isSuccessed", true));
			Engine.RunFrames(5);
			Assert.Equal(0, server.Posts);

			OnApplication<FinishChaperAction>("Game.FinishChapter");
			// Clears any highest chapter the first win stored, so this win works it out from the
			// new level list.
			app.Variables.Remove("maxChapter");
			// The highest chapter is now 4, above layer 3, so the new layer is requested and 4 is
			// stored as maxChapter.
			app.Variables["WorldLevelList"] = new List<DLevel> { new DLevel { RefId = "level-2-9" }, new DLevel { RefId = "level-4-1" } };
			Fire("Game.FinishChapter", appObject, ("isSuccessed", true));
			RunUntil(() => dungeons.Count == 3);

			MDungeonOperation sent = Sent<MDungeonOperation>();
			Assert.Equal((MDungeonOperationConstants.OPEN_NEW_DUMGEON, "city-1", 2), (sent.OpType, sent.CityId, sent.Pos));
			Assert.Equal((4, 2L), ((int)app.Variables["maxChapter"], ((DCity)app.Variables["DCity"]).Mark));
			// A later win's action compares the layer with the highest chapter stored.
			OnApplication<FinishChaperAction>("Game.FinishChapter");
			Fire("Game.FinishChapter", appObject, ("isSuccessed", true));
			// The third win is also expected to post, and the test waits for that and for the
			// waiting screen to hide.
			RunUntil(() => server.Posts == 2 && !UIManager.waiting.gameObject.activeSelf);
		}

		[Fact]
		public void TheCityPollGivesALayerItsMinuteAwardsAndPutsTheAwardedBagHeroesInTheHeroBag()
		{
			// The reply to the city update gives layer 1 minute award "a-1" and one bag hero, b-1.
			StartServer(("MCityOperation_2.json", J("{'PlayerProfile': {'Id_I': 'p-1', 'Level_K': 1, 'CurRes': [1000, 50], 'TaskList': [], 'Mark': 2}, 'ResCity': {'Id_I': 'city-1', 'Mark': 2}, " +
				"'ResDungeonList': [{'Id_I': 'd-1', 'RefId': 'dungeon-1', 'Layer': 1, 'Mark': 2}], 'MinuteDungeonAwardIdList': {'1': ['a-1']}, 'Award': {'BagHeroList': [{'Id_I': 'b-1', 'RefId': 'hero-m', 'Mark': 1}]}}")));
			Home(D(1));
			(home.gameGuider, app.Variables["BuildingList"]) = (Prefabs.Make<GameGuideNpcController>("Guide"), new List<DBuilding>());
			// The update action runs on home, as the scene data wires it, with its delay passed as
			// text.
			Wire<UpdateCityAction>(home.gameObject, "Game.UpdateCity");
			Fire("Game.UpdateCity", home.gameObject, ("cityCtrl", home), ("delay", "0.1"));
			RunUntil(() => Layer(1).data.Mark == 2);

			// The update request lists the single layer the city has.
			Assert.Equal((MCityOperationConstants.UPDATE, 1), (Sent<MCityOperation>().OpType, Assert.Single(Sent<MCityOperation>().Layer)));
			Assert.Equal(new[] { "a-1" }, Layer(1).minuteAwardIdList);
			Assert.Equal("b-1", Assert.Single((List<DHero>)app.Variables["HeroBagList"]).Id_I);
		}

		// Fill and leave a layer's team.

		[Fact]
		public void AutoFillSendsTheFreeHeroesOnePerRoleInTurnBestFirstAndTheLayerShowsItsTeam()
		{
			// The reply's team order is the order the ranking below is expected to produce.
			StartServer(("MDungeonOperation_4.json", J("{'ResDungeon': {'Id_I': 'd-1', 'RefId': 'dungeon-1', 'Layer': 1, 'State': 4, 'Mark': 2, 'TotalCollect': {}, " +
				"'Heros': [{'Id_I': 'w2'}, {'Id_I': 'm'}, {'Id_I': 'p'}, {'Id_I': 'w'}, {'Id_I': 'm2'}]}, 'ResHeroList': [{'Id_I': 'w2', 'RefId': 'hero-w2', 'DungeonId': 'd-1', 'Mark': 2}]}")));
			Home(D(1));
			// Battle value 0 plus the hero's battle buff counts: m (40 + 2 x 30) ranks over m2 (90); w3 is busy elsewhere.
			heroes.AddRange(new[] { H("w", "hero-w"), H("w2", "hero-w2"), H("m", "hero-m", buff: 30), H("m2", "hero-m2"), H("p", "hero-p"), H("w3", "hero-w2", "d-2", 99) });
			UIUndergroundInfoController panel = Panel(dungeons[0]);
			AutoAllocateDungeonDelegate fill = Prefabs.Child(panel.gameObject, "auto").AddComponent<AutoAllocateDungeonDelegate>();
			fill.uiRootCtrl = panel;

			fill.SendMessage("OnClick");
			RunUntil(() => Layer(1).data.Mark == 2);

			MDungeonOperation sent = Sent<MDungeonOperation>();
			Assert.Equal((MDungeonOperationConstants.FILL_DUNGEON, "d-1"), (sent.OpType, sent.DungeonId));
			Assert.Equal(new[] { "w2", "m", "p", "w", "m2" }, sent.HeroIdList);
			Assert.Equal(new[] { "w2", "m", "p", "w", "m2" }, Team(panel));
			Assert.Equal("d-1", heroes.Single(h => h.Id_I == "w2").DungeonId);
			// A team in the layer: no bubble over the monster fought; the attack button opens with five heroes.
			Assert.False(Layer(1).monsterTable[1].topBubble.activeSelf);
			// A full team of five enables the attack button, and the fought monster's bubble is
			// off.
			Assert.True(panel.mIconRoot.Find("1/gongji").GetComponent<UIButton>().isEnabled);
		}

		[Fact]
		public void AutoFillTakesOnlyTheFreeSeatsAndIsRefusedAtTheFightLimitWithAFullTeamOrWithoutFreeHeroes()
		{
			StartServer(("MDungeonOperation_4.json", J("{'ResDungeon': {'Id_I': 'd-1', 'RefId': 'dungeon-1', 'Layer': 1, 'Mark': 2, 'TotalCollect': {}, 'Heros': []}}")));
			Home(D(1));
			heroes.AddRange(new[] { H("w", "hero-w"), H("w2", "hero-w2"), H("m", "hero-m"), H("m2", "hero-m2"), H("p", "hero-p") });
			UIUndergroundInfoController panel = Panel(dungeons[0]);
			AutoAllocateDungeonDelegate fill = Prefabs.Child(panel.gameObject, "auto").AddComponent<AutoAllocateDungeonDelegate>();
			fill.uiRootCtrl = panel;
			RecordingAction errors = Record(FrameworkEventType.COMMON_ERROR);
			RecordingAction asks = Record(UIManager.POP_CONFIRM_DLG);

			// Two seats are taken, so three are filled, one per role: w2 (60 over 30), m2 (90 over
			// 40, with no buff), then p.
			panel.data = D(1, 0, 1, "x", "y");
			fill.SendMessage("OnClick");
			RunUntil(() => Layer(1).data.Mark == 2);
			Assert.Equal(new[] { "w2", "m2", "p" }, Sent<MDungeonOperation>().HeroIdList);

			// Two layers fighting meets the limit of 2, which raises the error with no post.
			city.FightDungeon = new List<string> { "d-2", "d-3" };
			fill.SendMessage("OnClick");
			city.FightDungeon.Clear();
			// Five heroes already seated: refused as full.
			panel.data = D(1, 0, 1, "a", "b", "c", "d", "e");
			fill.SendMessage("OnClick");
			panel.data = D(1);
			// Every hero busy in d-2: refused as none free. With the list then empty, it is
			// refused as no heroes.
			heroes.ForEach(h => h.DungeonId = "d-2");
			fill.SendMessage("OnClick");
			heroes.Clear();
			fill.SendMessage("OnClick");
			Engine.RunFrames(3);

			Assert.Equal("ui.dungeon.OverDungeonFight", Assert.Single(errors.got)["message"]);
			Assert.Equal(new object[] { "ui.error.hero.full", "ui.error.no.more.hero", "ui.error.no.hero" }, asks.got.Select(e => e["message"]));
			// Only the first fill reached the server.
			Assert.Equal(1, server.Posts);
		}

		[Fact]
		public void LeavingSendsTheHeroOutOfTheLayerButNotWhileItFightsNorForAHeroInNoLayer()
		{
			StartServer(("MDungeonOperation_5.json", J("{'ResDungeon': {'Id_I': 'd-1', 'RefId': 'dungeon-1', 'Layer': 1, 'Mark': 2, 'TotalCollect': {}, 'Heros': [{'Id_I': 'w'}]}, " +
				"'ResHero': {'Id_I': 'm', 'RefId': 'hero-m', 'DungeonId': '', 'Mark': 2}}")));
			// The team is w in slot 1 and m in slot 2, both tied to d-1 in HeroList.
			Home(D(1, 0, 1, "w", "m"));
			heroes.AddRange(new[] { H("w", "hero-w", "d-1"), H("m", "hero-m", "d-1") });
			UIUndergroundInfoController panel = Panel(dungeons[0]);
			RecordingAction errors = Record(FrameworkEventType.COMMON_ERROR);
			RecordingAction asks = Record(UIManager.POP_CONFIRM_DLG);

			panel.iconRoot.Find("2/quxiao").SendMessage("OnClick");
			RunUntil(() => Layer(1).data.Mark == 2);
			Engine.RunFrames(1);
			MDungeonOperation sent = Sent<MDungeonOperation>();
			Assert.Equal((MDungeonOperationConstants.LEAVE_DUNGEON_TEAM, "d-1", "m"), (sent.OpType, sent.DungeonId, sent.HeroId));
			Assert.Equal(new[] { "w" }, Team(panel));
			// The reply clears m's DungeonId, so the later leave for m finds it in no layer.
			Assert.Equal("", heroes.Single(h => h.Id_I == "m").DungeonId);

			// The layer fighting: the panel's leave button does nothing, the hero screen's asks; a hero in no layer is refused.
			dungeons[0].FightState = panel.data.FightState = 1;
			// The panel's leave button on a fighting layer does nothing; no event and no post
			// follow.
			panel.iconRoot.Find("1/quxiao").SendMessage("OnClick");
			UIHeroInfoController info = Prefabs.Make<UIHeroInfoController>("UIHeroInfo");
			Prefabs.Child(info.gameObject, "leave").AddComponent<LeaveDungeonTeamDelegate>().uiRoot = info.gameObject;
			foreach (string hero in new[] { "w", "m" })
			{
				info.heroData = heroes.Single(h => h.Id_I == hero);
				info.transform.Find("leave").SendMessage("OnClick");
			}
			Engine.RunFrames(3);
			// For w, in the fighting layer, the hero screen asks with the second confirm dialog.
			// For m, now in no layer, it raises the error instead.
			Assert.Equal(("ui.hero.Fight.In.Dungeons", "CommonConfirm-2"), ((string)Assert.Single(asks.got)["message"], (string)asks.got[0]["dlgName"]));
			Assert.Equal("ui.confirm.error.hero.not.in.dungeon", Assert.Single(errors.got)["message"]);
			Assert.Equal(1, server.Posts);
		}

		// Collect rewards.

		/// <summary>The reward pop-ups of "Global" with their award cell, its gold, diamond and black-diamond icons named in its inspector.</summary>
		private static void ShipRewards()
		{
			UIAwardItemController cell = Prefabs.Make<UIAwardItemController>("UIAwardItem");
			cell.textureNames = new StringCollection();
			// The award cell picks its icon by resource key from this table.
			foreach (var (key, value) in new[] { ("gold", "jinbi"), ("diamond", "zuanshi"), ("blackdiamond", "heizuan") })
				cell.textureNames.param.Add(new StringCollectionItem { key = key, value = value });
			UICommonHuoDe1Controller one = Prefabs.Make<UICommonHuoDe1Controller>("UICommonHuoDe");
			UICommonHuoDe2Controller two = Prefabs.Make<UICommonHuoDe2Controller>("UICommonHuoDe-2");
			one.itemObj = two.itemObj = cell.gameObject;
			AssetBundle.RegisterAsset("UICommonHuoDe", one.gameObject);
			AssetBundle.RegisterAsset("UICommonHuoDe-2", two.gameObject);
		}

		/// <summary>
		/// Returns the cell's icon name and count text, as in "jinbi X25".
		/// </summary>
		private static string Cell(Transform anchor, string name)
		{
			UIAwardItemController cell = anchor.Find(name).GetComponent<UIAwardItemController>();
			return cell.resIconSprite.spriteName + " " + cell.resItemNum.text;
		}

		/// <summary>The box screen of "Home", its open button named for the price it pays ("diamond").</summary>
		private DungeonBoxController ShipBox(int layer)
		{
			UIDungeonBoxSelectOpenController select = Prefabs.Make<UIDungeonBoxSelectOpenController>("UIbaoxiangxuanzhe");
			select.boxItem.AddComponent<Animator>();
			Child<tk2dSpriteAnimator>(select.boxItem, "xiangzi");
			// The open button pays diamonds and is what the box test clicks.
			Prefabs.Child(select.gameObject, "diamond").AddComponent<OpenDungeonBoxDelegate>().ctrl = select;
			AssetBundle.RegisterAsset("UIbaoxiangxuanzhe", select.gameObject);
			// A layer's box shows as the city update (UpdateCityAction) shows it.
			Layer(layer).creatBox(1);
			DungeonBoxController box = Layer(layer).dropAnchor.GetComponentInChildren<DungeonBoxController>();
			// The box fires the collect action when clicked; the friend test wires a second action
			// on the same box.
			Wire<CollectRewardDungeonAction>(box.gameObject, "Game.CollectRewardDungeon");
			return box;
		}

		[Fact]
		public void OpeningALayersBoxWithDiamondsPlaysItThenCollectsItAndShowsTheAwardsOrAsksToBuyDiamondsWhenShort()
		{
			// The reply's AwardList entries r0X25 and r1X3 are expected to show with the gold and
			// diamond icons.
			StartServer(("MDungeonOperation_10.json", J("{'ResDungeonList': [{'Id_I': 'd-1', 'RefId': 'dungeon-1', 'Layer': 1, 'State': 4, 'BoxNum': 0, 'Mark': 2}], 'Award': {}, 'AwardList': [['r0X25', 'r1X3']]}")));
			Home(D(1));
			DungeonBoxController box = ShipBox(1);
			ShipRewards();
			RecordingAction asks = Record(UIManager.POP_CONFIRM_DLG);
			// One short of the 20-diamond price.
			profile.CurRes[1] = 19;

			box.onClick();
			RunUntil(() => TopUI() != null);
			Assert.Equal("20", TopUI().GetComponent<UIDungeonBoxSelectOpenController>().needDiamond.text);
			// Short of the 20 diamonds: the player is asked to the diamond shop and nothing is sent.
			TopUI().transform.Find("diamond").SendMessage("OnClick");
			// Short, the click asks to go to the diamond shop and sends nothing.
			Engine.RunFrames(60);
			Assert.Equal(("ui.buy.gotodiamondshop", 0), ((string)Assert.Single(asks.got)["message"], server.Posts));
			profile.CurRes[1] = 20;
			TopUI().transform.Find("diamond").SendMessage("OnClick");
			// With enough diamonds, nothing is sent for 40 frames while the box plays; the request
			// follows.
			Engine.RunFrames(40);
			Assert.Equal(0, server.Posts);
			RunUntil(() => dungeons[0].Mark == 2);
			Engine.RunFrames(2);

			MDungeonOperation sent = Sent<MDungeonOperation>();
			// An own layer's box: diamonds used, box point 0, not a friend's.
			Assert.Equal((MDungeonOperationConstants.COLLECT_REWARD, "d-1", "city-1", true, 0, false), (sent.OpType, sent.DungeonId, sent.CityId, sent.UseDiamond, sent.BoxPoint, sent.Friend));
			Assert.Same(dungeons[0], Layer(1).data);
			Assert.False(box.gameObject.activeSelf);
			UICommonHuoDe2Controller awards = TopUI().GetComponent<UICommonHuoDe2Controller>();
			Assert.Equal(("jinbi X25", "zuanshi X3"), (Cell(awards.oneTrans, "0"), Cell(awards.itemAhcor, "1")));
		}

		[Fact]
		public void CollectAllSendsEveryFinishedLayerInOneRequestAndResetsTheirBoxesAndHeroes()
		{
			StartServer(("MDungeonOperation_10.json", J("{'ResDungeonList': [{'Id_I': 'd-1', 'RefId': 'dungeon-1', 'Layer': 1, 'Mark': 2}, {'Id_I': 'd-3', 'RefId': 'dungeon-3', 'Layer': 3, 'Mark': 2}], " +
				"'AwardList': [[]], 'Award': {}, 'ResPlayerProfile': {'Id_I': 'p-1', 'Level_K': 1, 'CurRes': [1500, 50], 'Mark': 2}}")));
			// Layers 1 and 3 are finished (FightState 2) and layer 2 is idle, so only d-1 and d-3
			// are sent, in layer order.
			Home(D(1, 2), D(2, 0), D(3, 2));
			// Layer 3's MonsterIdx 1 makes its box anchor the coin anchor under monster slot
			// "m-2".
			dungeons[2].MonsterIdx = 1;
			Layer(1).creatBox(1);
			foreach (int layer in new[] { 1, 2, 3 })
				Prefabs.Child(Layer(layer).roleRoot.gameObject, "fighter").AddComponent<HomeHeroController>();
			CollectRewardAllDungeonDelegate all = new GameObject("all").AddComponent<CollectRewardAllDungeonDelegate>();

			all.SendMessage("OnClick");
			RunUntil(() => dungeons[2].Mark == 2);
			Engine.RunFrames(1);

			MDungeonOperation sent = Sent<MDungeonOperation>();
			Assert.Equal((MDungeonOperationConstants.COLLECT_REWARD, "city-1"), (sent.OpType, sent.CityId));
			Assert.Equal(new[] { "d-1", "d-3" }, sent.DungeonIdList);
			// Layer 2, absent from the reply, keeps Mark 1.
			Assert.Equal((2L, 1L, 2L), (Layer(1).data.Mark, Layer(2).data.Mark, Layer(3).data.Mark));
			Assert.Same(Layer(3).monsterRoot.Find("m-2/walk1/jinbiAnchor"), Layer(3).boxTrans);
			Assert.False(Layer(1).dropAnchor.Find("box1").gameObject.activeSelf);
			Assert.Equal(new[] { 0, 1, 0 }, new[] { 1, 2, 3 }.Select(l => Layer(l).roleRoot.GetComponentsInChildren<HeroController>(true).Length));
			// The reply's gold 1500 reaches the main screen's label.
			Assert.Equal("1500", main.goldLabel.text);
		}

		[Fact]
		public void AFriendsBoxOpensWhereTheBoxButtonGlidesAndDropsItsAwardsUntilTheHarvestLimit()
		{
			StartServer(("MDungeonOperation_11.json", J("{'Award': {}, 'AwardList': [['r0X5']]}")));
			// Friend layer 2 is fighting with h-7 and is the only one with a box. HarvestNum 4 is
			// still allowed; the test raises it to 5 later, which is refused.
			foreach (var (key, value) in new (string, object)[] { ("isFriendHome", true), ("F-DCity", new DCity { Id_I = "city-9", Mark = 1 }), ("haveBoxDungeonLayer", new List<int> { 2 }),
				("F-DPlayerProfile", new DPlayerProfile { Id_I = "p-9", HarvestNum = 4, CurRes = new List<long> { 0, 0 }, Mark = 1 }), ("F-DungeonList", new List<DDungeon> { D(1), D(2, 1, 1, "h-7") }) })
				app.Variables[key] = value;
			// The drop figure that shows a friend's award under the layer's drop anchor.
			GameObject coin = Prefabs.Make("DropCoin");
			Parts<UISprite>(coin, "icon");
			Parts<UILabel>(coin, "count");
			AssetBundle.RegisterAsset("DropCoin", coin);
			// No own layers: the layers show the friend's F-DungeonList.
			Home();
			DungeonBoxController box = ShipBox(2);
			Wire<CollectFriendRewardDungeonAction>(box.gameObject, "Game.FCollectRewardDungeon");
			RecordingAction errors = Record(FrameworkEventType.COMMON_ERROR);

			new GameObject("friendBox").AddComponent<FriendBoxDungeonDelegate>().SendMessage("OnClick");
			Engine.RunFrames(30);
			// The box button glides the camera to layer 2's camera position, to three decimal
			// places.
			Assert.Equal(Layer(2).getCameraPosition().y, home.cameraTrans.position.y, 3);
			box.onClick();
			RunUntil(() => !box.gameObject.activeSelf);

			MDungeonOperation sent = Sent<MDungeonOperation>();
			// The friend's ids and the layer's team go with the request.
			Assert.Equal((MDungeonOperationConstants.FCOLLECT_REWARD, "p-9", "city-9", "d-2", true), (sent.OpType, sent.FriendId, sent.CityId, sent.DungeonId, sent.Friend));
			Assert.Equal(new[] { "h-7" }, sent.HeroIdList);
			UISprite icon = Layer(2).dropAnchor.GetComponentInChildren<UISprite>(true);
			Assert.Equal(("jinbi", "X5"), (icon.spriteName, Layer(2).dropAnchor.GetComponentInChildren<UILabel>(true).text));
			// The box layer list empties and the friend box button is disabled.
			Assert.Empty((List<int>)app.Variables["haveBoxDungeonLayer"]);
			Assert.False(main.friendRightBottom.GetComponent<UIButton>().isEnabled);

			((DPlayerProfile)app.Variables["F-DPlayerProfile"]).HarvestNum = 5;
			// A new box at the harvest count of 5 raises the error and sends nothing more.
			Layer(2).creatBox(1);
			box.onClick();
			Engine.RunFrames(60);
			Assert.Equal("ui.dungeon.harvest.overmaxnum", Assert.Single(errors.got)["message"]);
			Assert.Equal(1, server.Posts);
		}

		[Fact]
		public void AChestOpensAtOnceAndTheServersAwardShowsWithItsCurrenciesAndShutsIt()
		{
			StartServer(("MHeroOperation_13.json", J("{'Award': {'Res': [50, 0, 3], 'AwardIdList': ['r1X4'], 'PropList': [{'Id_I': 'pr-1', 'RefId': 'prop-1', 'PropNum': 2, 'Mark': 1}]}}")));
			Home();
			ShipRewards();
			// The hero book's chest "2" of page 1, reached: the page's boxes stand under children named by number.
			GameObject chest = Prefabs.Child(Prefabs.Child(Prefabs.Make("page"), "2"), "chest");
			chest.AddComponent<Animator>();
			UIBigBoxController ctrl = chest.AddComponent<UIBigBoxController>();
			(ctrl.boxSprite, ctrl.boxCol) = (Child<tk2dSprite>(chest, "xiangzi"), Prefabs.Child(chest, "collider"));
			Parts<Transform>(chest, "dianji2");
			Parts<TextMesh>(chest, "mingzi");
			// The box is set up as reached, so its collider is active and it can be opened.
			ctrl.setData(2, 10, 10, 1, 0);
			Assert.True(ctrl.boxCol.activeSelf);
			BigOpenBoxDelegate open = Prefabs.Child(chest, "open").AddComponent<BigOpenBoxDelegate>();
			(open.box, open.boxAni, open.boxCol) = (chest, chest.GetComponent<Animator>(), ctrl.boxCol);

			open.SendMessage("OnClick");
			// The click opens the sprite at once, before any reply, and shows the "dianji2" child.
			Assert.Equal(("xiangkai2", true), (ctrl.boxSprite.CurrentSprite.name, chest.transform.Find("dianji2").gameObject.activeSelf));
			RunUntil(() => !ctrl.boxCol.activeSelf);
			Engine.RunFrames(1);

			MHeroOperation sent = Sent<MHeroOperation>();
			// Page 1, chest 2, as the page holds its boxes under children named by number.
			Assert.Equal((MHeroOperationConstants.HERO_ILLUSTRATED_REWARDS, 1, 2), (sent.OpType, sent.Pos, sent.RePos));
			Assert.Equal(2, ((List<DProp>)app.Variables["PropList"]).Single().PropNum);
			Transform cells = TopUI().GetComponent<UICommonHuoDe1Controller>().itemAhcor;
			// The id-list award comes first, then the nonzero Res amounts in order, with the zero
			// second one left out.
			Assert.Equal(new[] { "zuanshi X4", "jinbi X50", "heizuan X3" }, new[] { "0", "1", "2" }.Select(c => Cell(cells, c)));
		}
	}
}
