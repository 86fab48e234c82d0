/*
 * Drives the game's click delegates, confirm dialogs and scene switches against the shared app
 * state, and checks what each one leaves behind. The state covers app.Variables records, the
 * "spec" config tables filled by Table and a server scripted with canned replies keyed by message
 * file name. The constructor resets the static screen instances, loads bundles and the localized
 * texts, seeds a profile, city, VIP record, bag and home root, and registers the confirm dialogs.
 * It also hooks recorders for error events and scene switches. Most tests set records, call
 * StartServer with the replies they expect, click, confirm, then step frames until a record's Mark
 * or a label shows the reply has been merged. The vip field is the same object stored as "DVip",
 * so a test changing its fields changes what the delegates read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.message.thrift.battle;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Action;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Challenge counts bought and reset (a level's, the sky's, the dungeon's, the arena's and the
	/// king's), the soul boxes under their VIP privilege rules, and leaving a lost or abandoned
	/// battle back to the scene it came from, each against the game server stand-in with the
	/// test's own data.
	/// </summary>
	public class ChallengeAndSoulBoxTests : GameTestBase
	{
		/// <summary>
		/// Collects every COMMON_ERROR event the delegates raise; Refusals reads each one's
		/// "message" key, so a refused click shows up here instead of as a dialog.
		/// </summary>
		private readonly RecordingAction errors;
		private readonly RecordingAction switches;
		/// <summary>
		/// Shared with app.Variables["DVip"] by reference: setting VipLevel, SkyResetTimes or
		/// KingBuyTimes here is what the delegates' checks see.
		/// </summary>
		private readonly DVip vip = new DVip { Id_I = "v-1", VipLevel = 0, Mark = 1 };
		private readonly GameObject home;

		public ChallengeAndSoulBoxTests()
		{
			// Screens reached through a static instance, and the tutorial: fresh ones for each game.
			foreach (System.Type t in new[] { typeof(UIKingSceneController), typeof(UIPvpController), typeof(NewbFSM) })
				t.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			// Starts empty: Table adds one inner dictionary per row type, and lookups of
			// unregistered tables depend on what each test registered.
			app.Config["spec"] = new Dictionary<string, Dictionary<string, object>>();
			LoadBundles("Global", "Home", "KingScene", "World", "WorldBK-1");
			// The confirm texts asserted later are these templates with their {0} and {1}
			// placeholders filled in, e.g. 2 and 5 give "2 of 5 buys left".
			Strings(J("{'ui.confirmDlg.confirm.reset level or not': 'Reset the level for 20 diamonds?', 'ui.King.isbuy': 'Buy a challenge? {0} of {1} buys left',"
				+ " 'ui.kings.lefttime': 'Challenges left: {0}', 'ui.confirmDlg.sure refresh soulbox': 'Refresh the boxes for {0} diamonds?',"
				+ " 'ui.confirm.text.are you sure to reset the challenage': 'Reset the dungeon?', 'ui.explore.lose': 'Lost. Ask the guide?'}"));
			// CurRes[1] is the diamond count the refusal tests lower and raise; Mark 1 lets
			// RunUntil wait for Mark 2, which only a server reply sets.
			app.Variables["DPlayerProfile"] = new DPlayerProfile { Id_I = "p-1", Level_K = 1, CurRes = new List<long> { 1000, 50 }, Mark = 1 };
			app.Variables["DCity"] = new DCity { Id_I = "city-1", Mark = 1 };
			app.Variables["DVip"] = vip;
			app.Variables["DBag"] = new DBag();
			// The chained assignment stores the same home object in the variable and the field
			// that OnHome adds processors to.
			app.Variables["HomeRoot"] = home = Prefabs.Child(appObject, "Home");
			foreach (string name in new[] { "CommonConfirm", "CommonConfirm-2" })
			{
				// Each dialog prefab gets a ConfirmDialogue whose label is its "Text" child, so
				// Dialog().textLabel.text reads the shown question.
				GameObject dialog = Prefabs.Make(name);
				dialog.AddComponent<ConfirmDialogue>().textLabel = Prefabs.Child(dialog, "Text").AddComponent<UILabel>();
				AssetBundle.RegisterAsset(name, dialog);
			}
			// Routes confirm-dialog pops to the real action, so a click that passes its checks
			// puts a ConfirmDialogue on top of the UI stack.
			OnApplication<PopConfirmDlgAction>(UIManager.POP_CONFIRM_DLG);
			errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			switches = OnApplication<RecordingAction>("Game.SwitchScene");
		}

		/// <summary>
		/// Rows are keyed by their Id property read through reflection; calling Table twice for one
		/// type replaces the whole table, and two rows with one Id make ToDictionary throw.
		/// </summary>
		private void Table<T>(params T[] rows) => ((Dictionary<string, Dictionary<string, object>>)app.Config["spec"])[typeof(T).Name] =
			rows.ToDictionary(row => (string)typeof(T).GetProperty("Id").GetValue(row), row => (object)row);

		/// <summary>
		/// Lets the JSON be written inline with single quotes; a text containing an apostrophe
		/// would be turned into a quote as well.
		/// </summary>
		private static string J(string json) => json.Replace('\'', '"');
		/// <summary>
		/// Returns the first received message of type T, or null when none was posted.
		/// </summary>
		private T Sent<T>() where T : class => server.Received.Find(m => m is T) as T;
		private static GameObject TopUI() => UIManager.Instance.getCurUI();
		private static ConfirmDialogue Dialog() => TopUI().GetComponent<ConfirmDialogue>();
		private DPlayerProfile Profile => (DPlayerProfile)app.Variables["DPlayerProfile"];
		private object[] Refusals() => errors.got.Select(e => e["message"]).ToArray();
		private static T Button<T>() where T : UIDelegate => new GameObject(typeof(T).Name).AddComponent<T>();
		/// <summary>
		/// Clicks go through SendMessage("OnClick"), the same entry point the delegates answer on a
		/// real tap.
		/// </summary>
		private static void Click(Component button) => button.gameObject.SendMessage("OnClick");
		private IEnumerable<object> Switches() => switches.got.Select(e => e["sceneName"]);
		/// <summary>
		/// Maps an expected value to a one-item array and null to an empty one, so theory rows with
		/// no refusal or no switch compare against an empty list.
		/// </summary>
		private static object[] List(string item) => item == null ? new object[0] : new object[] { item };

		/// <summary>Puts the action on a processor of the home scene's root, fired by fireKey, as the scene data wires it.</summary>
		private T OnHome<T>(string fireKey) where T : AbstractAction
		{
			// A fresh object named after the key; each call adds another ActionProcessor to home
			// rather than replacing one.
			T action = new GameObject(fireKey).AddComponent<T>();
			(action.fireKey, action.actionType) = (fireKey, ActionType.AT_REPEAT);
			home.AddComponent<ActionProcessor>().actionList = new ActionCollection { Param = { new ActionCollectionItem { Action = action } } };
			return action;
		}

		// Challenge counts bought and reset.

		/// <summary>The level screen as its init leaves it for a played level: the level's record (also in the cache) and its table row.</summary>
		private UICombatLevelsController LevelScreen(int difficulty, int resetsLeft)
		{
			// The same record goes into the cached list and screen.lvData, which lets the reset
			// test check that the reply was merged into this object and not swapped for a new one.
			DLevel level = new DLevel { Id_I = "lv-2", RefId = "level-1-2", Mark = 1, ChallengeTimes = 0, LevelResetTimes = resetsLeft };
			app.Variables["WorldLevelList"] = new List<DLevel> { level };
			UICombatLevelsController screen = Prefabs.Make<UICombatLevelsController>("UICombatLevels");
			screen.lvData = level;
			// levelInfo is set through reflection; its Difficulty decides whether the reset count
			// is checked.
			typeof(UICombatLevelsController).GetProperty("levelInfo").SetValue(screen, new ILevel { Id = "level-1-2", Layer = 1, Idx = 2, Difficulty = difficulty });
			return screen;
		}

		[Fact]
		public void ResettingALevelAfterConfirmingGivesItTheChallengesTheServerCountsAndTakesTheDiamonds()
		{
			// Reply to the reset: diamonds go from 50 to 30 and the level gets 5 challenges, both
			// under Mark 2.
			StartServer(("MLevelOperation_3.json", J("{'PlayerProfile': {'Id_I': 'p-1', 'Mark': 2, 'CurRes': [1000, 30]},"
				+ " 'ResLevel': {'Id_I': 'lv-2', 'RefId': 'level-1-2', 'Mark': 2, 'ChallengeTimes': 5}}")));
			ResetLevelChallenageTimesDelegate button = Button<ResetLevelChallenageTimesDelegate>();
			UICombatLevelsController screen = button.uiRootCtrl = LevelScreen(2, 1);

			// The click only opens the question; nothing is posted until onConfirm.
			Click(button);
			Assert.Equal("Reset the level for 20 diamonds?", Dialog().textLabel.text);
			Assert.Equal(0, server.Posts);
			Dialog().onConfirm();
			// Steps frames until the screen's label shows the server's count of 5.
			RunUntil(() => screen.curChallenageTimes.text == "5");

			MLevelOperation sent = Sent<MLevelOperation>();
			Assert.Equal((MLevelOperationConstants.RESET_LEVEL, "lv-2"), (sent.OpType, sent.LevelId));
			DLevel cached = ((List<DLevel>)app.Variables["WorldLevelList"]).Single();
			// Challenges 5, mark 2 and diamonds 30 come from the reply; the last item proves the
			// cached record and the screen's record are still one object.
			Assert.Equal((5, 2L, 30L, true), (cached.ChallengeTimes, cached.Mark, Profile.CurRes[1], cached == screen.lvData));
			// The dialog has closed itself after confirming.
			Assert.Null(TopUI());
		}

		/// <summary>
		/// Row one is refused on resets (-1 left), row two on diamonds (19 &lt; 20); row three
		/// passes with exactly 20, so the price is inclusive.
		/// </summary>
		[Theory]
		[InlineData(2, -1, 50, "ui.confirmDlg.error.levelResetTimes is not enough")]
		[InlineData(2, 1, 19, "ui.confirmDlg.error.diamond is not enough")]
		// The first difficulty keeps no count of resets: only the diamonds matter.
		[InlineData(1, -1, 20, null)]
		public void LevelResetNeedsAResetLeftOnHarderDifficultiesAndTwentyDiamonds(int difficulty, int resetsLeft, long diamonds, string refusal)
		{
			StartServer();
			Profile.CurRes[1] = diamonds;
			ResetLevelChallenageTimesDelegate button = Button<ResetLevelChallenageTimesDelegate>();
			button.uiRootCtrl = LevelScreen(difficulty, resetsLeft);
			Click(button);
			// A few frames let any refusal event or dialog pop be delivered before checking.
			Engine.RunFrames(3);
			Assert.Equal(List(refusal), Refusals());
			// A dialog is on top exactly when no refusal was raised.
			Assert.Equal(refusal == null, TopUI() != null && Dialog() != null);
			Assert.Equal(0, server.Posts);
		}

		[Fact]
		public void SkyResetNeedsAVipResetLeftAndTwentyDiamondsThenShowsTheChallengesTheServerGives()
		{
			// Reply to the sky reset: 30 diamonds, 3 sky challenges and no VIP resets left.
			StartServer(("MVipOperation_2.json", J("{'ResPlayerProfile': {'Id_I': 'p-1', 'Mark': 2, 'CurRes': [1000, 30], 'SkyChallengeTimes': 3},"
				+ " 'ResVipData': {'Id_I': 'v-1', 'Mark': 2, 'SkyResetTimes': 0}}")));
			ResetSkyChallengeTimesDelegate button = Button<ResetSkyChallengeTimesDelegate>();
			UISkyDetailController sky = button.uiRootCtrl = Prefabs.Make<UISkyDetailController>("UISkyDetail");
			// The first click finds no sky reset on the unset VIP count; the second has one reset
			// but 19 diamonds; each adds one refusal in that order.
			Click(button);
			vip.SkyResetTimes = 1;
			Profile.CurRes[1] = 19;
			Click(button);
			Assert.Equal(new object[] { "ui.confirmDlg.error.skyResetTimes is not enough", "ui.confirmDlg.error.diamond is not enough" }, Refusals());
			Assert.Null(TopUI());
			Profile.CurRes[1] = 20;
			Click(button);
			Dialog().onConfirm();
			RunUntil(() => sky.ownChallengeTimes.text == "3");
			Assert.Equal(MVipOperationConstants.RESET_SKY, Sent<MVipOperation>().OpType);
			// Diamonds and the VIP reset count now hold the reply's values, and a single post
			// shows the two refused clicks sent nothing.
			Assert.Equal((30L, 0), (Profile.CurRes[1], ((DVip)app.Variables["DVip"]).SkyResetTimes));
			Assert.Equal(1, server.Posts);
		}

		[Fact]
		public void BuyingArenaChallengesShowsTheCountTheServerGivesOnTheArenaScreen()
		{
			// The arena reply carries a challenge count of 6.
			StartServer(("MArenaOperation_5.json", J("{'ReArena': {'Name': 'Ann', 'ChallentNum': 6}}")));
			// A copy of the arena screen placed under the main attach point is the one the reply's
			// count is written to.
			GameObject arena = Object.Instantiate(Prefabs.Make<UIPvpController>("UIPvp").gameObject);
			arena.transform.SetParent(UIManager.Instance.uiMainAttach, false);
			Click(Button<BuyChallentNumDelegate>());
			// Waits for the post and for the waiting overlay to close, which marks the reply as
			// handled.
			RunUntil(() => server.Posts == 1 && !UIManager.waiting.gameObject.activeSelf);
			Assert.Equal(MArenaOperationConstants.BUY_NUMBER, Sent<MArenaOperation>().OpType);
			Assert.Equal("6", arena.GetComponent<UIPvpController>().challentNum.text);
		}

		[Fact]
		public void KingChallengeBuyNeedsTwentyDiamondsAndABuyLeftThenShowsTheChallengesLeftOnTheKingScreen()
		{
			// Reply to the king buy: 4 challenges on the kingdom and 1 buy left on the VIP record.
			StartServer(("MKingdomOperation_14.json", J("{'ResKingdom': {'Id_I': 'k-1', 'Mark': 2, 'KingCompetitionNum': 4},"
				+ " 'ResVip': {'Id_I': 'v-1', 'Mark': 2, 'VipLevel': 3, 'KingBuyTimes': 1}}")));
			app.Variables["DKingdom"] = new DKingdom { Id_I = "k-1", Mark = 1, KingCompetitionNum = 3 };
			AssetBundle.RegisterAsset("UIKingScene", Prefabs.Make<UIKingSceneController>("UIKingScene").gameObject);
			// VIP level 3's row allows 5 buys, the {1} of the question text.
			Table(new IVip { Id = "3", KingBuyTimes = 5 });
			vip.VipLevel = 3;
			BuyKingChallentNumDelegate button = Button<BuyKingChallentNumDelegate>();
			// With 19 diamonds the first click is refused on diamonds; with 20 the second is
			// refused because the record shows no buys left.
			Profile.CurRes[1] = 19;
			Click(button);
			Profile.CurRes[1] = 20;
			Click(button);
			Assert.Equal(new object[] { "ui.confirmDlg.error.diamond is not enough", "ui.King.notime" }, Refusals());
			vip.KingBuyTimes = 2;
			Click(button);
			// KingBuyTimes counts buys left: 2 left of the row's 5.
			Assert.Equal("Buy a challenge? 2 of 5 buys left", Dialog().textLabel.text);
			Dialog().onConfirm();
			RunUntil(() => ((DKingdom)app.Variables["DKingdom"]).Mark == 2);
			Assert.Equal(MKingdomOperationConstants.BUY_CHALLENGE_NUM, Sent<MKingdomOperation>().OpType);
			Assert.Equal((4, 1), (((DKingdom)app.Variables["DKingdom"]).KingCompetitionNum, ((DVip)app.Variables["DVip"]).KingBuyTimes));
			// After the reply the king screen is opened under the main attach point and shows the
			// new count.
			Assert.Equal(("Challenges left: 4", UIManager.Instance.uiMainAttach), (UIKingSceneController.Instance.times.text, UIKingSceneController.Instance.transform.parent));
		}

		[Fact]
		public void ChallengeSuccessReportsTheStoredEnemyAndMergesTheKingdomsTheServerGives()
		{
			// The reply updates only kingdom k-2, giving it 1 competition.
			StartServer(("MKingdomOperation_13.json", J("{'ResKingdomList': [{'Id_I': 'k-2', 'Mark': 2, 'KingCompetitionNum': 1}]}")));
			app.Variables["KingdomList"] = new List<DKingdom> { new DKingdom { Id_I = "k-2", Mark = 1 }, new DKingdom { Id_I = "k-3", Mark = 1 } };
			app.Variables["EnemyKingdom"] = new DKingdom { Id_I = "k-9" };
			Click(Button<ChallentSuccessDelegate>());
			RunUntil(() => ((List<DKingdom>)app.Variables["KingdomList"]).Any(k => k.Mark == 2));
			MKingdomOperation sent = Sent<MKingdomOperation>();
			// The enemy id comes from the stored "EnemyKingdom" record, not from the clicked
			// object.
			Assert.Equal((MKingdomOperationConstants.CHALLENGE_SUCCESS, "k-9"), (sent.OpType, sent.EnemyId));
			// The untouched k-3 keeps its place and count 0, and the updated k-2 now comes after
			// it.
			Assert.Equal(new[] { ("k-3", 0), ("k-2", 1) }, ((List<DKingdom>)app.Variables["KingdomList"]).Select(k => (k.Id_I, k.KingCompetitionNum)));
		}

		/// <summary>
		/// The World scene as the switch places it, run until its Start has built the map: a dungeon of layer 1 whose
		/// two small levels stand at x 300 and 600, the map's cameras, level icon, king figure and UIWorld screen.
		/// </summary>
		private WorldController World(params DLevel[] played)
		{
			(app.Variables["DungeonList"], app.Variables["CurDungeonId"]) = (new List<DDungeon> { new DDungeon { Id_I = "d-1", RefId = "dungeon-1", Mark = 1 } }, "d-1");
			// The played records given here are the only levels the map counts as played.
			app.Variables["WorldLevelList"] = played.ToList();
			app.Variables["DKingdom"] = new DKingdom { Id_I = "k-1", Mark = 1 };
			Table(new IDungeon { Id = "dungeon-1", Layer = 1, Attribute = 1 });
			// Idx 1 and 2 pick the level anchors named "1" and "2" set up below.
			Table(new ILevel { Id = "level-1-1", Layer = 1, Difficulty = 1, Idx = 1 }, new ILevel { Id = "level-1-2", Layer = 1, Difficulty = 1, Idx = 2 });
			// The profile's Level_K is 1, so this is the player row the map looks up.
			Table(new IPlayer { Id = "1", Power = 60 });
			UIWorldController ui = Prefabs.Make<UIWorldController>("UIWorld");
			ui.difficulityTitles = new GameObject[0];
			AssetBundle.RegisterAsset("UIWorld", ui.gameObject);
			// The main UI is reached through its static instance, so one is set by reflection.
			typeof(UIMainController).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Prefabs.Make<UIMainController>("MainUI"));
			Prefabs.Child(new GameObject("UIRoot"), "Camera").AddComponent<Camera>();

			WorldController world = Prefabs.Make<WorldController>("World");
			// Both the map camera and the background camera get a tk2dCamera and a Camera before
			// the scene starts.
			foreach (GameObject camera in new[] { world.cameraInst.gameObject, world.bkCameraObject })
				camera.AddComponent<tk2dCamera>().gameObject.AddComponent<Camera>();
			world.bkCameraObject.AddComponent<WorldCameraController>();
			world.levelItemPrefab = Prefabs.Make<WorldLevelItemController>("WorldLevelItem").gameObject;
			world.kingPrefab = Prefabs.Make<UIKingdomController>("UIKingdomRoot").gameObject;
			// Anchor "1" sits at x 300 and anchor "2" at x 600.
			for (int i = 1; i <= 2; i++)
				Prefabs.Child(world.levelAnchor.gameObject, i.ToString()).transform.localPosition = new Vector3(300 * i, 0, 0);
			// The copy is initialised as the "World" scene, and two frames run its Start; the
			// copy's controller is returned, not the prefab's.
			GameObject scene = Object.Instantiate(world.gameObject);
			LuaUtil.initGameObject(scene, appObject.transform, "World");
			Engine.RunFrames(2);
			return scene.GetComponent<WorldController>();
		}

		/// <summary>
		/// LockState 1 and FinishTimes 1 mark a level as unlocked and finished once.
		/// </summary>
		private static DLevel Played(string id, string refId, long mark) => new DLevel { Id_I = id, RefId = refId, Mark = mark, LockState = 1, FinishTimes = 1 };

		[Fact]
		public void DungeonResetAfterConfirmingForgetsTheLevelsTheServerResetsAndWalksTheKingBackOnTheMap()
		{
			// The reply bumps the city's mark and names lv-2 as the level that was reset.
			StartServer(("MLevelOperation_4.json", J("{'ResCityProfile': {'Id_I': 'city-1', 'Mark': 2}, 'ResLevelList': [{'Id_I': 'lv-2', 'RefId': 'level-1-2', 'Mark': 2}]}")));
			WorldController world = World(Played("lv-1", "level-1-1", 1), Played("lv-2", "level-1-2", 1));
			Transform king = world.kingAnchor.GetChild(0);
			// The king stands 250 left of the last played level: 600 - 250 = 350.
			Assert.Equal(600 - 250, king.position.x);
			ResetDungeonChallenageDelegate button = Button<ResetDungeonChallenageDelegate>();
			button.uiRootCtrl = world.uiWorldController;

			Click(button);
			Assert.Equal("Reset the dungeon?", Dialog().textLabel.text);
			Dialog().onConfirm();
			RunUntil(() => ((DCity)app.Variables["DCity"]).Mark == 2);

			MLevelOperation sent = Sent<MLevelOperation>();
			Assert.Equal((MLevelOperationConstants.RESET_DUNGEON_CHALLENAGE, "city-1"), (sent.OpType, sent.CityId));
			// The reset level is dropped from the cached list; lv-1 stays.
			Assert.Equal(new[] { "lv-1" }, ((List<DLevel>)app.Variables["WorldLevelList"]).Select(l => l.Id_I));
			// The reset level's icon now shows an unplayed record; the king stands at the last level still played.
			WorldLevelItemController second = world.levelAnchor.Find("2").GetChild(0).GetComponent<WorldLevelItemController>();
			// The icon now holds a new record carrying only the table's RefId, with no id and
			// LockState 0.
			Assert.Equal(("level-1-2", null, 0), (second.levelData.RefId, second.levelData.Id_I, second.levelData.LockState));
			// With lv-1 now the last played level the king moves to 300 - 250 = 50.
			Assert.Equal(300 - 250, king.position.x);
		}

		// The soul boxes under their VIP privilege.

		private static List<DHero> Heroes(params string[] refIds) => refIds.Select(r => new DHero { Id_I = "s-" + r, RefId = r }).ToList();

		/// <summary>The soul box row: seen from VIP see, used from VIP use, a box for 40 diamonds, a refresh for 20 from VIP 2.</summary>
		private void SoulBoxes(int see, int use) => Table(new ISoulBox { Id = "1", SeeVipLv = see, UseVipLv = use, Price = 40, RefreshPrice = 20, RefreshVipLv = 2 });

		/// <summary>
		/// The soul box screen of "Home": three box slots that are also the pick buttons, three head slots, the box and head
		/// prefabs they are filled from, and the refresh button.
		/// </summary>
		private void ShipSoulBoxScreen()
		{
			// The screen's box and head prefabs are what its slots are filled from when it opens.
			UISoulBoxManagerController screen = Prefabs.Make<UISoulBoxManagerController>("UIPubHeroHunXia");
			screen.boxItem = Prefabs.Make<SoulBoxController>("SoulBox").gameObject;
			screen.headItem = Prefabs.Make<UISoulBoxHeadItemController>("UISoulBoxHead").gameObject;
			for (int i = 1; i <= 3; i++)
			{
				// Each box slot is also its pick button, pointed back at the screen root.
				Prefabs.Child(screen.boxtrans.gameObject, i.ToString()).AddComponent<SelectSoulBoxDelegate>().uiRoot = screen.gameObject;
				Prefabs.Child(screen.headtrans.gameObject, i.ToString());
			}
			Prefabs.Child(screen.gameObject, "refresh").AddComponent<RefreshSoulBoxDelegate>().ctrl = screen;
			AssetBundle.RegisterAsset("UIPubHeroHunXia", screen.gameObject);
			// The open delegate raises Game.PopUI; this action on home is what actually shows the
			// registered screen.
			OnHome<PopUIAction>("Game.PopUI");
		}

		[Fact]
		public void SoulBoxButtonShowsTheBoxesAPickChoosesItsHeroAndARefreshDealsNewHeroesKeepingThePickedBox()
		{
			// Reply to the refresh: 30 diamonds and three new heroes for the boxes.
			StartServer(("MHotelOperation_6.json", J("{'ResPlayerProfile': {'Id_I': 'p-1', 'Mark': 2, 'CurRes': [1000, 30],"
				+ " 'SoulBoxHeroList': [{'Id_I': 's-4', 'RefId': 'hero-4'}, {'Id_I': 's-5', 'RefId': 'hero-5'}, {'Id_I': 's-6', 'RefId': 'hero-6'}]}}")));
			// Boxes are seen from VIP 1 and used from VIP 2, and VIP 2 also meets the refresh
			// level.
			SoulBoxes(1, 2);
			vip.VipLevel = 2;
			Profile.SoulBoxHeroList = Heroes("hero-1", "hero-2", "hero-3");
			ShipSoulBoxScreen();

			Click(Button<OpenUISouBoxManagerDelegate>());
			RunUntil(() => TopUI() != null && TopUI().name == "UIPubHeroHunXia");
			// One more frame lets the opened screen fill its boxes.
			Engine.RunFrames(1);
			UISoulBoxManagerController screen = TopUI().GetComponent<UISoulBoxManagerController>();
			// The price button stays disabled until a box is picked.
			Assert.Equal(("40", "20", false), (screen.price.text, screen.refreshPrice.text, screen.priceButton.isEnabled));
			// soulBoxList is read at keys 1 to 3, matching the slot names.
			Assert.Equal(new[] { "hero-1", "hero-2", "hero-3" }, new[] { 1, 2, 3 }.Select(i => screen.soulBoxList[i].heroRefId));

			screen.boxtrans.Find("2").SendMessage("OnClick");
			// Picking box 2 stores its hero as the selection, sets that box's animator to
			// "xuanzhong" and leaves box 1 at "daiji", and enables the price button.
			Assert.Equal(("hero-2", "xuanzhong", "daiji", true), (app.Variables["selectSoulhero"], screen.soulBoxList[2].animator.currentState,
				screen.soulBoxList[1].animator.currentState, screen.priceButton.isEnabled));

			screen.transform.Find("refresh").SendMessage("OnClick");
			Assert.Equal("Refresh the boxes for 20 diamonds?", Dialog().textLabel.text);
			Dialog().onConfirm();
			// Waits for the merged profile and for the waiting overlay to close.
			RunUntil(() => Profile.Mark == 2 && !UIManager.waiting.gameObject.activeSelf);

			MHotelOperation sent = Sent<MHotelOperation>();
			Assert.Equal((MHotelOperationConstants.RAND_SOUL_HERO, "city-1", 30L), (sent.OpType, sent.CityId, Profile.CurRes[1]));
			Assert.Equal(new[] { "hero-4", "hero-5", "hero-6" }, new[] { 1, 2, 3 }.Select(i => screen.soulBoxList[i].heroRefId));
			// Head slot 3 holds a child "3" built from the reply's third hero.
			Assert.Equal("hero-6", screen.headtrans.Find("3/3").GetComponent<UISoulBoxHeadItemController>().heroData.RefId);
			// The same boxes, refilled; the picked second box now offers its new hero.
			Assert.Equal((1, "hero-5"), (screen.boxtrans.Find("2").childCount, app.Variables["selectSoulhero"]));
		}

		[Theory]
		[InlineData(2, false, false)]
		[InlineData(3, true, false)]
		[InlineData(5, true, true)]
		public void SoulBoxScreenOpensFromTheSeeingVipLevelAndTheSummonScreenOnlyFromTheUsingOne(int vipLevel, bool manager, bool summon)
		{
			// Boxes are seen from VIP 3 and used from VIP 5.
			SoulBoxes(3, 5);
			vip.VipLevel = vipLevel;
			RecordingAction screens = OnHome<RecordingAction>("Game.PopUI");
			Click(Button<OpenUISouBoxManagerDelegate>());
			Click(Button<OpenUISummonSouBoxDelegate>());
			Engine.RunFrames(2);
			// VIP 2 opens neither screen, VIP 3 only the manager and VIP 5 both.
			string[] opened = new[] { manager ? "UIPubHeroHunXia" : null, summon ? "UIPubHeroHunXia-1" : null }.Where(s => s != null).ToArray();
			Assert.Equal(opened, screens.got.Select(e => e["uiName"]));
			Assert.All(screens.got, e => Assert.Equal("Home", e["bundleName"]));
			// Each screen not opened adds exactly one error.
			Assert.Equal(2 - opened.Length, errors.got.Count);
			// Every refusal carries the see and use levels, 3 and 5, as its parameters.
			Assert.All(errors.got, e => Assert.Equal("ui.box.vip 3 5", e["message"] + " " + string.Join(" ", (object[])e["param"])));
		}

		[Theory]
		[InlineData(1, 1000, "ui.confirmDlg.error.this function need 8 of vipLevel")]
		[InlineData(2, 19, "ui.confirmDlg.error.diamond is not enough")]
		[InlineData(2, 20, null)]
		public void RefreshNeedsTheRefreshVipLevelAndTheDiamondsOfItsPrice(int vipLevel, long diamonds, string refusal)
		{
			StartServer();
			SoulBoxes(1, 2);
			vip.VipLevel = vipLevel;
			Profile.CurRes[1] = diamonds;
			// The button has no screen attached, and the checks alone decide the outcome.
			Click(Button<RefreshSoulBoxDelegate>());
			Engine.RunFrames(3);
			Assert.Equal(List(refusal), Refusals());
			Assert.Equal(refusal == null, TopUI() != null && Dialog() != null);
			Assert.Equal(0, server.Posts);
		}

		// Leaving a battle back to the scene it came from.

		/// <summary>The battle scene's controller under "BattleRoot" as the switch placed it, of the given type (its own frame work is not tested here).</summary>
		private BattleController InBattle(BattleType type)
		{
			// The root stays inactive, so the controller's own Awake and frame work never run.
			GameObject root = new GameObject("Battle");
			root.SetActive(false);
			BattleController battle = root.AddComponent<BattlePVEController>();
			typeof(BattleController).GetProperty("battleType").SetValue(battle, type);
			app.Variables["BattleRoot"] = root;
			// A non-empty wild level gives wild losses a scene to return to.
			app.Variables["DFoodCity"] = new DFoodCity { WildLevel = "wild-1-1" };
			return battle;
		}

		[Fact]
		public void LosingAnArenaFightReportsTheLossThenGoesHomeWithTheArenaRecordTheServerGives()
		{
			// Reply to the loss: the player's arena record becomes rank 9 with 2 challenges.
			StartServer(("MArenaOperation_3.json", J("{'ReArena': {'Name': 'Ann', 'Ranking_K': 9, 'ChallentNum': 2}}")));
			InBattle(BattleType.BT_PVP_ARENA);
			app.Variables["enemyArena"] = new DArena { Name = "Bob", Ranking_K = 7 };
			app.Variables["selfArena"] = new DArena { Name = "Ann", Ranking_K = 8, ChallentNum = 3 };
			UIManager.Instance.pushUI("Global", "UICombatLose");

			Click(Button<LoseToWorldDelegate>());
			// The lose screen closes at once, before the reply arrives.
			Assert.Null(TopUI());
			RunUntil(() => switches.got.Count > 0);

			MArenaOperation sent = Sent<MArenaOperation>();
			// The loss carries the enemy record's name and rank 7.
			Assert.Equal((MArenaOperationConstants.LOSE, "Bob", 7), (sent.OpType, sent.ReArena.Name, sent.ReArena.Ranking_K));
			Assert.Equal(new object[] { "Home" }, Switches());
			DArena self = (DArena)app.Variables["selfArena"];
			// The stored record now holds the reply's rank and challenge count.
			Assert.Equal(("Ann", 9, 2), (self.Name, self.Ranking_K, self.ChallentNum));
		}

		/// <summary>The boss screen the pause button opens over a frozen fight, with its run-away button.</summary>
		private RunToWorldDelegate RunButton()
		{
			UIBattleBossController boss = Prefabs.Make<UIBattleBossController>("UIBattleBoss");
			AssetBundle.RegisterAsset("UIBattleBoss", boss.gameObject);
			// The pushed copy is used, not the prefab; its bcCtrl is set through reflection.
			boss = UIManager.Instance.pushUI("Global", "UIBattleBoss").GetComponent<UIBattleBossController>();
			typeof(UIBattleBossController).GetProperty("bcCtrl").SetValue(boss, Prefabs.Make<UIBattleController>("UIBattle"));
			RunToWorldDelegate run = Prefabs.Child(boss.gameObject, "Run").AddComponent<RunToWorldDelegate>();
			run.uiRoot = boss.gameObject;
			return run;
		}

		[Theory]
		[InlineData(false, BattleType.BT_PVE_WORLD, "World")]
		[InlineData(false, BattleType.BT_PVE_SKY, "Sky")]
		[InlineData(false, BattleType.BT_PVE_KING, "KingScene")]
		[InlineData(false, BattleType.BT_PVE_WILD, "WildAdventure")]
		[InlineData(true, BattleType.BT_PVE_SKY, "Sky")]
		// Running from a king's fight goes home, not back to the king scene as a loss does.
		[InlineData(true, BattleType.BT_PVE_KING, "Home")]
		[InlineData(true, BattleType.BT_PVP_ARENA, "PvpScene")]
		[InlineData(true, BattleType.BT_PVE_GUARDIAN, "GuildScene")]
		[InlineData(true, BattleType.BT_PVE_WILD, "WildAdventure")]
		[InlineData(true, BattleType.BT_PVE_GUILDBATTLE_GUARDIAN, "GuildCombat")]
		[InlineData(true, BattleType.BT_PVE_GUILDBATTLE_NPC, "GuildCombat")]
		[InlineData(true, BattleType.BT_PVP_GUILDBATTLE_HERO, "GuildCombat")]
		// A type with no way back only closes the screens.
		[InlineData(false, BattleType.BT_PVE_GUARDIAN, null)]
		[InlineData(true, BattleType.BT_PVP_KINGDOM_SEASON, null)]
		public void LosingOrRunningAwayGoesBackToTheSceneOfTheBattlesTypeAndClosesTheScreens(bool run, BattleType type, string back)
		{
			StartServer();
			InBattle(type);
			UIManager.Instance.pushUI("Global", "UICombatLose");

			// Each row either clicks the boss screen's run-away button or the lose button.
			Click(run ? (Component)RunButton() : Button<LoseToWorldDelegate>());
			Engine.RunFrames(3);

			Assert.Equal(List(back), Switches());
			Assert.Null(TopUI());
			// None of these types posts anything on the way out.
			Assert.Equal(0, server.Posts);
		}

		[Theory]
		[InlineData("")]
		[InlineData("null")]
		public void LosingInTheWildWithNoWildLevelLeftOffersTheTaskGuideInsteadOfASceneSwitch(string wildLevel)
		{
			InBattle(BattleType.BT_PVE_WILD);
			((DFoodCity)app.Variables["DFoodCity"]).WildLevel = wildLevel;
			RecordingAction guides = OnApplication<RecordingAction>("Game.TaskGuide");
			UIManager.Instance.pushUI("Global", "UICombatLose");
			Click(Button<LoseToWorldDelegate>());
			Engine.RunFrames(1);
			Assert.Equal("Lost. Ask the guide?", Dialog().textLabel.text);
			Dialog().onConfirm();
			Engine.RunFrames(3);
			// The guide is asked once, for the function named "state-8".
			Assert.Equal("state-8", Assert.Single(guides.got)["functionName"]);
			Assert.Empty(switches.got);
			Assert.Null(TopUI());
		}

		[Fact]
		public void RunningFromAWorldFightCountsAFailureGivesTheBorrowedHeroBackAndGoesToTheWorld()
		{
			// Reply to the assist change: the friend record gets Mark 2.
			StartServer(("MSocialOperation_7.json", J("{'Friend': {'Id_I': 'f-9', 'Mark': 2, 'NickName_K': 'Bob'}}")));
			// The battle's scene parameters carry the level being fought.
			InBattle(BattleType.BT_PVE_WORLD).sceneParam = new Dictionary<string, object> { { "BattleLevel", new DLevel { Id_I = "lv-2", RefId = "level-1-2" } } };
			Table(new ILevel { Id = "level-1-2" });
			// The borrowed hero belongs to player p-9, which becomes the message's friend id.
			app.Variables["team_friend"] = new Dictionary<string, DHero> { { "friend", new DHero { Id_I = "h-9", OwnerId_K = "p-9" } } };
			app.Variables["FriendList"] = new List<DFriend> { new DFriend { Id_I = "f-9", Mark = 1, NickName_K = "Bob" } };
			// Cleared so the check below only sees calls made by this run-away.
			AndroidNativeCallerImpl.Calls.Clear();

			Click(RunButton());
			// The borrowed team entry is removed during the click itself.
			Assert.False(app.Variables.ContainsKey("team_friend"));
			RunUntil(() => ((List<DFriend>)app.Variables["FriendList"]).Single().Mark == 2);

			MSocialOperation sent = Sent<MSocialOperation>();
			// The message names the player's own id and the lender's id.
			Assert.Equal((MSocialOperationConstants.ASSIST_CHANGE_STATE, "p-1", "p-9"), (sent.OpType, sent.PlayerId, sent.FriendPlayerId));
			Assert.Equal(new object[] { "World" }, Switches());
			// The run-away is reported to the native caller as a failure.
			Assert.Contains("sendDataToTalkingData onFailed", AndroidNativeCallerImpl.Calls);
		}
	}
}
