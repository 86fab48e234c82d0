/*
 * Drives the arena and PvP screens end to end. Each test builds the scene objects and prefabs the
 * screens look up and registers them as assets. It queues the server replies with StartServer,
 * then taps buttons or fires events and runs frames until the expected state appears. The
 * constructor resets the static screen instances, loads spec rows and strings, and records error
 * and scene-switch events in errors and switches. Arena, ShipPrepareScreens and TapEnemy must run
 * in that order before a prepare screen exists. Assertions read app.Variables, the last message
 * the server received (through Sent) and the topmost UI.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Action;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The arena and PvP: opening the arena and its enemies, the enemy's prepare screen, the fight and adjusting the team,
	/// the result, quitting and the arena polling, guild member ranks, the rankings and worship, the rules, the way home and
	/// a hero's info, against the game server stand-in with each test's own replies.
	/// </summary>
	public class ArenaTests : GameTestBase
	{
		/// <summary>
		/// Recorders of the common-error and scene-switch events; each entry of their got lists is
		/// a dictionary of the event's parameters, read as message or sceneName.
		/// </summary>
		private readonly RecordingAction errors, switches;
		/// <summary>
		/// pvpRoot is the PvpScene root kept under PvpSceneRoot; heroPrefab is the one hero figure
		/// given to every roleRoot field.
		/// </summary>
		private readonly GameObject pvpRoot, heroPrefab;
		/// <summary>
		/// Seven heroes h-1 to h-7, all of ref hero-1. Self takes the first team entries, and the
		/// adjust test needs all seven: five fill page 0, and page 1 holds h-6, h-7 and three bare
		/// frames.
		/// </summary>
		private readonly List<DHero> heroes = Enumerable.Range(1, 7).Select(i => H("h-" + i)).ToList();
		/// <summary>
		/// Set by Arena; TapEnemy and the slot assertions read it, so they need Arena first.
		/// </summary>
		private PvpController arena;

		/// <summary>
		/// xUnit makes a new instance for each test, so the resets and registrations below run
		/// again before every test.
		/// </summary>
		public ArenaTests()
		{
			// Screens reached through a static instance, and the tutorial: fresh ones for each game.
			foreach (System.Type t in new[] { typeof(UIKingSceneController), typeof(UIPvpController), typeof(NewbFSM) })
				t.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			// An empty spec root that Table fills by type name. The 90 of constant-13 is the
			// BattleLimitTime the fight test expects.
			app.Config["spec"] = new Dictionary<string, Dictionary<string, object>>();
			Table(new IConstant { Id = "constant-13", Value = 90 });
			// The vip worship row's award list prop-1X2 is what the worship test expects as
			// collectList.
			Table(new IWorship { Id = "vip", AwardIdList = new[] { "prop-1X2" } });
			LoadBundles("Global", "PvpScene", "KingScene");
			// J turns the single quotes into double quotes, so these keys and texts are read as
			// JSON without escaping.
			Strings(J("{'ui.Pvp.enter': 'Start the fight?', 'ui.Pvp.run': 'Run away?', 'ui.GuildBattle.run': 'Leave the guild fight?', 'ui.guild.rank2': 'Vice', 'ui.guild.rank4': 'Member',"
				+ " 'ui.ranklist.diamond.name': 'Diamond VIP', 'ui.ranklist.kingseason.name': 'Season {0}', 'ui.ranklist.kingbattle.name': 'Guild battle',"
				+ " 'ui.rankinglist.kneel': 'Worship', 'ui.rankinglist.have kneel': 'Worshipped', 'ui.kingseason.state3': 'Vacant'}"));
			// Both confirm prefab names resolve to a ConfirmDialogue, so either name a confirm
			// asks for is found.
			foreach (string name in new[] { "CommonConfirm", "CommonConfirm-2" })
				AssetBundle.RegisterAsset(name, Prefabs.Make<ConfirmDialogue>(name).gameObject);
			// The hero figure and its avatar art, as the Global bundle ships them.
			heroPrefab = Prefabs.Make<UIHeroController>("UIRoleRoot").gameObject;
			AssetBundle.RegisterAsset("RA", Prefabs.Make<RoleAvatorController>("RA").gameObject);
			// Confirm requests go to PopConfirmDlgAction; the fight and quit tests then find the
			// ConfirmDialogue on top.
			OnApplication<PopConfirmDlgAction>(UIManager.POP_CONFIRM_DLG);
			errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			switches = OnApplication<RecordingAction>("Game.SwitchScene");
			(app.Variables["HeroList"], app.Variables["current_scene"]) = (heroes, "PvpScene");
			app.Variables["PvpSceneRoot"] = pvpRoot = Prefabs.Child(appObject, "PvpScene");
			// A fresh MainUI as the static instance, so the first test can see the arena hide it.
			typeof(UIMainController).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Prefabs.Make<UIMainController>("MainUI"));
		}

		/// <summary>
		/// Replaces the whole table named after T with rows keyed by their Id property, read by
		/// reflection. A second call for the same T drops the earlier rows, and two rows with one
		/// Id make ToDictionary throw.
		/// </summary>
		private void Table<T>(params T[] rows) => ((Dictionary<string, Dictionary<string, object>>)app.Config["spec"])[typeof(T).Name] =
			rows.ToDictionary(row => (string)typeof(T).GetProperty("Id").GetValue(row), row => (object)row);

		/// <summary>
		/// Every apostrophe becomes a double quote, so no value in this JSON can hold one.
		/// </summary>
		private static string J(string json) => json.Replace('\'', '"');
		/// <summary>
		/// The last message of type T the server received, or null when none of that type came in.
		/// </summary>
		private T Sent<T>() where T : class => server.Received.LastOrDefault(m => m is T) as T;
		/// <summary>
		/// The topmost pushed screen; several tests assert it is null once every screen was popped.
		/// </summary>
		private static GameObject TopUI() => UIManager.Instance.getCurUI();
		private static T Top<T>() where T : Component => TopUI().GetComponent<T>();
		/// <summary>
		/// SendMessage calls OnClick on every component of the button's object, as a tap would.
		/// </summary>
		private static void Click(Component button) => button.gameObject.SendMessage("OnClick");
		private static DHero H(string id) => new DHero { Id_I = id, RefId = "hero-1", Level = 1, Star = 1, Mark = 1 };
		/// <summary>
		/// Stores and returns the own record: rank 20, fighting capacity 900 (the refresh test's
		/// fight text), the first team heroes and challenges left, 3 unless given. The refusal
		/// theory uses a team of 4 or 0 challenges.
		/// </summary>
		private DArena Self(int team, int challenges = 3) => (DArena)(app.Variables["selfArena"] = new DArena { Name = "Ann", Ranking_K = 20, ChallentNum = challenges, FightingCapacity = 900, HeroList = heroes.Take(team).ToList() });
		private static DArena Enemy(string name, int rank, params string[] team) => new DArena { Name = name, Ranking_K = rank, HeroList = team.Select(H).ToList() };

		/// <summary>Puts the action on a child of target with a processor on target, fired by fireKey, as the scene data wires it.</summary>
		private static T Wire<T>(GameObject target, string fireKey) where T : AbstractAction
		{
			// The action sits on a child named after its fireKey and repeats on every fire.
			T action = Prefabs.Child(target, fireKey).AddComponent<T>();
			(action.fireKey, action.actionType) = (fireKey, ActionType.AT_REPEAT);
			// Each call adds another ActionProcessor to target, holding this action as its only
			// entry.
			target.AddComponent<ActionProcessor>().actionList = new ActionCollection { Param = { new ActionCollectionItem { Action = action } } };
			return action;
		}

		/// <summary>
		/// Children are found again by this name through Find, e.g. "tap", "fight" or "info".
		/// </summary>
		private static T Button<T>(GameObject parent, string name) where T : Component => Prefabs.Child(parent, name).AddComponent<T>();
		private static string Shown(Transform slot, string text) => slot.Find(text).GetComponent<TextMesh>().text;

		/// <summary>
		/// The PvpScene as its data has it: three enemy slots (name and rank text, the tap opening the prepare screen), two team
		/// anchors, the hero figure; the arena screen "UIPvp" with the polling wired on it. Its Start runs in the first frame.
		/// </summary>
		private void Arena(params DArena[] enemies)
		{
			// With no enemies given, whatever RandEnemyList already holds is kept; the first test
			// relies on this to show the list OpenPvp cached.
			if (enemies.Length > 0)
				app.Variables["RandEnemyList"] = enemies.ToList();
			// The arena screen is registered as an asset with UpdateArenaAction wired on it; the
			// polling test counts the UPDATE requests this screen brings.
			UIPvpController screen = Prefabs.Make<UIPvpController>("UIPvp");
			Wire<UpdateArenaAction>(screen.gameObject, "Game.UpdateArena");
			AssetBundle.RegisterAsset("UIPvp", screen.gameObject);
			arena = pvpRoot.AddComponent<PvpController>();
			(arena.cameraTrans, arena.roleRoot) = (Prefabs.Child(pvpRoot, "Camera").transform, heroPrefab);
			arena.roleAnchor = new[] { Prefabs.Child(pvpRoot, "self-1").transform, Prefabs.Child(pvpRoot, "self-2").transform };
			// Three slots enemy-1 to enemy-3 in itemArray order; the tests expect the enemy list's
			// entries in this slot order.
			arena.itemArray = Enumerable.Range(1, 3).Select(i => Prefabs.Child(pvpRoot, "enemy-" + i).transform).ToArray();
			foreach (Transform slot in arena.itemArray)
			{
				slot.gameObject.AddComponent<PvpRoleItemController>();
				foreach (string text in new[] { "name", "rank" })
					Button<TextMesh>(slot.gameObject, text);
				// The tap's root is its slot, and each slot gets its own Game.PopUI processor, the
				// route by which TapEnemy's tap pushes the prepare screen.
				Button<OpenPvpPrepareController>(slot.gameObject, "tap").root = slot.gameObject;
				Wire<PopUIAction>(slot.gameObject, "Game.PopUI");
			}
			// Assertions right after Arena read slot texts and the challenge count, so this frame
			// must pass first.
			Engine.RunFrames(1);
		}

		/// <summary>A hero slot of the arena screens, with its marks, anchor, figure and its info, rest and pick buttons.</summary>
		private UIPvpPrepareItemController Slot(Transform parent, string name)
		{
			// Each item shares heroPrefab and gets info, rest and pick buttons pointing back at
			// it; Item finds it by its position under the anchor.
			UIPvpPrepareItemController item = Prefabs.Make<UIPvpPrepareItemController>(name);
			(item.transform.parent, item.roleRoot) = (parent, heroPrefab);
			Button<HeroInfoForPvpDelegate>(item.gameObject, "info").itemCtrl = item;
			Button<PvpChoseRestHeroDelegate>(item.gameObject, "rest").rootCtrl = item;
			Button<PvpChoseBattleHero>(item.gameObject, "pick").rootCtrl = item;
			return item;
		}

		/// <summary>
		/// The enemy's prepare screen "UIPvpzhenrong-1" (five slots a side, each item under its slot; fight and adjust buttons,
		/// the fight's confirm wired on it) and the team-adjust screen "UIPvpzhenrong-3" (five team and five page slots, page buttons).
		/// </summary>
		private void ShipPrepareScreens()
		{
			UIPvpEnemyPrepareController prepare = Prefabs.Make<UIPvpEnemyPrepareController>("UIPvpzhenrong-1");
			// Children 1-5 under anchor1 hold the own team and 6-10 under anchor2 the enemy's,
			// each holding one item named 0; that nesting is why Item and Ids take nested true on
			// the prepare screen.
			for (int i = 1; i <= 10; i++)
				Slot(Prefabs.Child((i <= 5 ? prepare.anchor1 : prepare.anchor2).gameObject, i.ToString()).transform, "0");
			Button<EnterPvpDelegate>(prepare.gameObject, "fight").root = prepare.gameObject;
			Button<OpenAdjustDelegate>(prepare.gameObject, "adjust").uiRoot = prepare.gameObject;
			// Game.EnterPvp is wired on the prepare screen itself, which receives the fight's
			// confirm.
			Wire<EnterPvpAction>(prepare.gameObject, "Game.EnterPvp");
			AssetBundle.RegisterAsset("UIPvpzhenrong-1", prepare.gameObject);
			UIPvpAdjustController adjust = Prefabs.Make<UIPvpAdjustController>("UIPvpzhenrong-3");
			// On the adjust screen the items sit directly under anchor1 (the team) and anchor2
			// (the page), so they are read without nesting.
			for (int i = 1; i <= 10; i++)
				Slot(i <= 5 ? adjust.anchor1 : adjust.anchor2, i.ToString());
			// The adjust test shows "you" raising counter by one page and "zuo" lowering it.
			foreach (string page in new[] { "you", "zuo" })
				Button<SwitchCastDelegate>(adjust.gameObject, page).uiRoot = adjust.gameObject;
			AssetBundle.RegisterAsset("UIPvpzhenrong-3", adjust.gameObject);
		}

		/// <summary>Taps the enemy of the given slot, as the scene hands the tap to the slot's OpenPvpPrepareController.</summary>
		private UIPvpEnemyPrepareController TapEnemy(int slot)
		{
			// Lower-case onClick, unlike the OnClick that Click sends; this is the message the
			// slot's tap takes.
			arena.itemArray[slot].Find("tap").gameObject.SendMessage("onClick");
			// One frame for the pushed prepare screen to fill its anchors before it is returned.
			Engine.RunFrames(1);
			return Top<UIPvpEnemyPrepareController>();
		}

		/// <summary>
		/// With nested, the item is the first child of the anchor's i-th child. A null heroData
		/// marks an empty slot, so Ids yields null there, as in e-1, e-2, null, null, null.
		/// </summary>
		private static UIPvpPrepareItemController Item(Transform anchor, int i, bool nested = false) => (nested ? anchor.GetChild(i).GetChild(0) : anchor.GetChild(i)).GetComponent<UIPvpPrepareItemController>();
		private static string[] Ids(Transform anchor, bool nested = false) => Enumerable.Range(0, anchor.childCount).Select(i => Item(anchor, i, nested).heroData?.Id_I).ToArray();

		// Open the arena.

		[Fact]
		public void OpeningTheArenaMergesTheRandomEnemiesIntoTheTenStrongestRankFirstAndSwitchesToThePvpScene()
		{
			// The reply brings ten-strongest Cat (3) and Dan (12) and random Bob (7); the expected
			// Dan, Bob, Cat is their Ranking_K from high to low, 12, 7, 3.
			StartServer(("MArenaOperation_1.json", J("{'TenArenaList': [{'Name': 'Cat', 'Ranking_K': 3}, {'Name': 'Dan', 'Ranking_K': 12}], 'ReArenaList': [{'Name': 'Bob', 'Ranking_K': 7}],"
				+ " 'ReArena': {'Name': 'Ann', 'Ranking_K': 20, 'ChallentNum': 4}, 'EnemyKingList': [{'Id_I': 'k-9', 'Name': 'Rex'}]}")));
			// OpenPvpAction is wired only in this test; firing Game.OpenPvp sends RANDOM_ENEMY and
			// switches to PvpScene once the reply is in, which RunUntil waits for.
			OnApplication<OpenPvpAction>("Game.OpenPvp");
			EventManager.Instance.pushEventAndExcute(LuaUtil.createGameEvent("Game.OpenPvp"), appObject);
			RunUntil(() => switches.got.Count > 0);
			Assert.Equal(MArenaOperationConstants.RANDOM_ENEMY, Sent<MArenaOperation>().OpType);
			Assert.Equal(new[] { "Dan", "Bob", "Cat" }, ((List<DArena>)app.Variables["RandEnemyList"]).Select(a => a.Name));
			Assert.Equal(("Ann", 4), (((DArena)app.Variables["selfArena"]).Name, ((DArena)app.Variables["selfArena"]).ChallentNum));
			Assert.Equal("k-9", Assert.Single((List<DKingdom>)app.Variables["EnemyKingList"]).Id_I);
			Assert.Equal("PvpScene", Assert.Single(switches.got)["sceneName"]);
			// The arena scene hides the main screen, shows the record and one enemy a slot.
			Arena();
			Assert.False(UIMainController.Instance.gameObject.activeSelf);
			Assert.Equal("4", UIPvpController.Instance.challentNum.text);
			Assert.Equal(new[] { "Dan", "Bob", "Cat" }, arena.itemArray.Select(slot => Shown(slot, "name")));
			Assert.Equal(new[] { "12", "7", "3" }, arena.itemArray.Select(slot => Shown(slot, "rank")));
		}

		[Fact]
		public void WithoutRandomEnemiesTheArenaOpensOnTheKeptListAndRecordWhileTheArenaButtonKeepsTheRepliedRecordAsDArena()
		{
			// Only ReArena comes back, with rank 15: no enemy lists and no EnemyKingList.
			StartServer(("MArenaOperation_1.json", J("{'ReArena': {'Name': 'Ann', 'Ranking_K': 15}}")));
			List<DArena> before = new List<DArena> { Enemy("Bob", 7) };
			app.Variables["RandEnemyList"] = before;
			Self(5);
			OnApplication<OpenPvpAction>("Game.OpenPvp");
			EventManager.Instance.pushEventAndExcute(LuaUtil.createGameEvent("Game.OpenPvp"), appObject);
			RunUntil(() => switches.got.Count > 0);
			// The kept list is the same instance and selfArena keeps rank 20, not the reply's 15,
			// so OpenPvp took nothing from this reply.
			Assert.Equal((before, 20), (app.Variables["RandEnemyList"], ((DArena)app.Variables["selfArena"]).Ranking_K));
			Assert.False(app.Variables.ContainsKey("EnemyKingList"));
			// The arena button sends a second RANDOM_ENEMY, answered with the same reply, and
			// keeps its ReArena under DArena.
			Click(new GameObject("Arena").AddComponent<OpenArenaDelegate>());
			RunUntil(() => app.Variables.ContainsKey("DArena"));
			Assert.Equal(new[] { MArenaOperationConstants.RANDOM_ENEMY, MArenaOperationConstants.RANDOM_ENEMY }, server.Received.Select(m => ((MArenaOperation)m).OpType));
			Assert.Equal(15, ((DArena)app.Variables["DArena"]).Ranking_K);
		}

		[Fact]
		public void RefreshingTheEnemiesShowsTheNewListStrongestFirstInTheSlotsBesideTheTeamAndHidesSlotsLeftEmpty()
		{
			// After the refresh, Fay (5) comes before Eve (2), high to low as on opening; two
			// enemies leave the third slot empty.
			StartServer(("MArenaOperation_4.json", J("{'TenArenaList': [{'Name': 'Eve', 'Ranking_K': 2}], 'ReArenaList': [{'Name': 'Fay', 'Ranking_K': 5, 'HeroList': [{'Id_I': 'e-9', 'RefId': 'hero-1', 'Mark': 1}]}]}")));
			Self(1);
			Arena(Enemy("Dan", 12, "e-1"), Enemy("Bob", 7), Enemy("Cat", 3));
			Click(new GameObject("Refresh").AddComponent<RefreshEnemyDelegate>());
			RunUntil(() => Shown(arena.itemArray[0], "name") == "Fay");
			Assert.Equal(MArenaOperationConstants.REFRESH_ENEMY, Sent<MArenaOperation>().OpType);
			Assert.Equal(("Eve", "2"), (Shown(arena.itemArray[1], "name"), Shown(arena.itemArray[1], "rank")));
			// The empty slot is hidden and its arenaData cleared rather than left with Cat.
			Assert.False(arena.itemArray[2].gameObject.activeSelf);
			Assert.Null(arena.itemArray[2].GetComponent<PvpRoleItemController>().arenaData);
			// Slot 0 holds exactly one figure, Fay's e-9, so Dan's e-1 was replaced, not joined.
			Assert.Equal("e-9", Assert.Single(arena.itemArray[0].GetComponentsInChildren<UIHeroController>()).data.Id_I);
			// The fight text is selfArena's 900, and the first team anchor shows h-1 from Self(1).
			Assert.Equal(("900", "h-1"), (UIPvpController.Instance.fight.text, arena.roleAnchor[0].Find("role").GetComponent<UIHeroController>().data.Id_I));
		}

		// Prepare and enter a PvP fight; adjust the team.

		[Fact]
		public void TappingAnEnemyShowsBothTeamsAndTheFightAfterItsConfirmEntersThePvpBattle()
		{
			// The FIGHT reply is empty; only its arrival matters, after which the confirm appears.
			StartServer(("MArenaOperation_7.json", "{}"));
			Self(5);
			Arena(Enemy("Dan", 12, "e-1", "e-2"), Enemy("Bob", 7));
			ShipPrepareScreens();
			UIPvpEnemyPrepareController prepare = TapEnemy(0);
			Assert.Equal("Dan", ((DArena)app.Variables["enemyArena"]).Name);
			// The own side shows the first five of the seven heroes; the enemy side fills from the
			// front, nulls after its two.
			Assert.Equal(new[] { "h-1", "h-2", "h-3", "h-4", "h-5" }, Ids(prepare.anchor1, true));
			Assert.Equal(new[] { "e-1", "e-2", null, null, null }, Ids(prepare.anchor2, true));
			Click(prepare.transform.Find("fight"));
			// FIGHT is already sent when the confirm shows, so the request precedes the question.
			RunUntil(() => TopUI() != null && TopUI().GetComponent<ConfirmDialogue>() != null);
			MArenaOperation sent = Sent<MArenaOperation>();
			Assert.Equal((MArenaOperationConstants.FIGHT, "Dan"), (sent.OpType, sent.ReArena.Name));
			Assert.Equal("Start the fight?", Top<ConfirmDialogue>().Text);
			// The confirm's callback is called directly; two frames carry the enter through to the
			// Battle-PVP switch.
			Top<ConfirmDialogue>().onConfirm();
			Engine.RunFrames(2);
			Dictionary<string, object> battle = (Dictionary<string, object>)Assert.Single(switches.got)["param"];
			Assert.Equal("Battle-PVP", switches.got[0]["sceneName"]);
			// BattleLimitTime 90 is the constant-13 row the constructor loaded; the team is the
			// first five heroes, in order.
			Assert.Equal((BattleType.BT_PVP_ARENA, BattleEnemyType.BET_PVP, 90f), ((BattleType)battle["BattleType"], (BattleEnemyType)battle["BattleEnemyType"], (float)battle["BattleLimitTime"]));
			Assert.Equal(heroes.Take(5), (List<DHero>)battle["BattleTeam"]);
			Assert.Equal(new[] { "e-1", "e-2" }, ((List<DHero>)battle["BattleEnemy"]).Select(h => h.Id_I));
			Assert.Equal(("Ann", "Dan"), (battle["selfName"], battle["enemyName"]));
			// Entering the battle leaves no screen on the stack.
			Assert.Null(TopUI());
		}

		/// <summary>
		/// A team of 4 or 0 challenges each give their own error key, and neither case posts to the
		/// server.
		/// </summary>
		[Theory]
		[InlineData(4, 3, "ui.confirmDlg.error.people no enough")]
		[InlineData(5, 0, "have no challent num")]
		public void AFightNeedsAFullTeamAndAChallengeLeftElseItIsRefusedUnsent(int team, int challenges, string refusal)
		{
			StartServer();
			Self(team, challenges);
			Arena(Enemy("Dan", 12, "e-1"));
			ShipPrepareScreens();
			Click(TapEnemy(0).transform.Find("fight"));
			// Five frames leave room for a late request; Posts staying 0 shows none went out.
			Engine.RunFrames(5);
			Assert.Equal(refusal, Assert.Single(errors.got)["message"]);
			Assert.Equal(0, server.Posts);
		}

		[Fact]
		public void AdjustingTheTeamRestsAndPicksHeroesPageByPageWithTheirCheckMarks()
		{
			// No server is started: adjusting the team needs no request.
			Self(5);
			Arena(Enemy("Dan", 12, "e-1"));
			ShipPrepareScreens();
			UIPvpEnemyPrepareController prepare = TapEnemy(0);
			// Game.PopUI on pvpRoot, through which the adjust button pushes its screen.
			Wire<PopUIAction>(pvpRoot, "Game.PopUI");
			Click(prepare.transform.Find("adjust"));
			// Before any frame the prepare item's heroCtrl is already null: the click itself
			// clears the figures.
			Assert.Null(Item(prepare.anchor1, 0, true).heroCtrl);
			Engine.RunFrames(1);
			UIPvpAdjustController adjust = Top<UIPvpAdjustController>();
			Assert.Equal(new[] { "h-1", "h-2", "h-3", "h-4", "h-5" }, Ids(adjust.anchor1));
			// All five heroes of page 0 are in the team, so each shows its gou mark.
			Assert.All(Enumerable.Range(0, 5), i => Assert.True(Item(adjust.anchor2, i).gou.activeSelf));
			// Resting the first hero takes it out of the team and its check mark off the page.
			Click(Item(adjust.anchor1, 0).transform.Find("rest"));
			// Resting h-1 moves the others up, leaving the last team slot null and showing its
			// empty marker.
			Assert.Equal(new[] { "h-2", "h-3", "h-4", "h-5", null }, Ids(adjust.anchor1));
			Assert.True(Item(adjust.anchor1, 4).empty.activeSelf);
			Assert.False(Item(adjust.anchor2, 0).gou.activeSelf);
			// The next page holds heroes 6 and 7 and bare frames; a pick joins the team's end.
			Click(adjust.transform.Find("you"));
			// counter is the page index; page 1 holds h-6 and h-7, and its third frame shows kuang
			// without have.
			Assert.Equal((1, "h-6", "h-7"), (adjust.counter, Item(adjust.anchor2, 0).heroData.Id_I, Item(adjust.anchor2, 1).heroData.Id_I));
			Assert.True(Item(adjust.anchor2, 2).kuang.activeSelf && !Item(adjust.anchor2, 2).have.activeSelf);
			Click(Item(adjust.anchor2, 1).transform.Find("pick"));
			Assert.Equal(new[] { "h-2", "h-3", "h-4", "h-5", "h-7" }, Ids(adjust.anchor1));
			Assert.True(Item(adjust.anchor2, 1).gou.activeSelf);
			// A full team takes no sixth hero; the pages stop at the first and the last.
			Click(Item(adjust.anchor2, 0).transform.Find("pick"));
			// tempArenaList holds the adjusted team; picking h-6 into a full team of five is
			// ignored, and h-6 stays unmarked.
			Assert.Equal(5, adjust.tempArenaList.Count);
			Assert.False(Item(adjust.anchor2, 0).gou.activeSelf);
			// "you" on the last page keeps counter at 1; two "zuo" taps stop at 0, where h-1 is
			// still unmarked since it rested.
			Click(adjust.transform.Find("you"));
			Assert.Equal(1, adjust.counter);
			Click(adjust.transform.Find("zuo"));
			Click(adjust.transform.Find("zuo"));
			Assert.Equal((0, "h-1"), (adjust.counter, Item(adjust.anchor2, 0).heroData.Id_I));
			Assert.False(Item(adjust.anchor2, 0).gou.activeSelf);
			// Back on the arena, its prepare button shows the enemy kept.
			UIManager.Instance.popAllUI();
			// A prepare button on the arena itself, rooted at pvpRoot, reopens the prepare screen
			// for the enemy kept from the tap.
			OpenPvpPrepareDelegate back = Button<OpenPvpPrepareDelegate>(pvpRoot, "prepare");
			back.root = pvpRoot;
			Click(back);
			Engine.RunFrames(1);
			Assert.Equal(("Dan", "e-1"), (Top<UIPvpEnemyPrepareController>().profileData.Name, Item(Top<UIPvpEnemyPrepareController>().anchor2, 0, true).heroData.Id_I));
		}

		// The result, the arena polling, guild member ranks, quitting.

		[Fact]
		public void AWonFightReportsTheBeatenEnemyAndTakesTheProfileTheReplyCarries()
		{
			// The reply's Extension holds a DPlayerProfile written with Thrift's binary protocol
			// and Base64-encoded under its type's full name; the test waits for its Level_K 9 to
			// replace the cached 8.
			TMemoryBuffer buffer = new TMemoryBuffer();
			new DPlayerProfile { Id_I = "p-1", Mark = 5, Level_K = 9 }.Write(new TBinaryProtocol(buffer));
			StartServer(("MArenaOperation_2.json", "{\"Extension\": {\"com.model.thrift.game.DPlayerProfile\": \"" + System.Convert.ToBase64String(buffer.GetBuffer()) + "\"}}"));
			app.Variables["DPlayerProfile"] = new DPlayerProfile { Id_I = "p-1", Mark = 1, Level_K = 8 };
			app.Variables["enemyArena"] = Enemy("Dan", 12);
			Click(new GameObject("Won").AddComponent<ArenaSuccessDelegate>());
			RunUntil(() => ((DPlayerProfile)app.Variables["DPlayerProfile"]).Level_K == 9);
			MArenaOperation sent = Sent<MArenaOperation>();
			// SUCCESS carries the beaten enemy's name and rank from enemyArena.
			Assert.Equal((MArenaOperationConstants.SUCCESS, "Dan", 12), (sent.OpType, sent.ReArena.Name, sent.ReArena.Ranking_K));
		}

		[Fact]
		public void TheArenaScreenAsksTheServerForArenaUpdatesEveryFiveSeconds()
		{
			StartServer(("MArenaOperation_8.json", "{}"));
			Self(1);
			Arena();
			// Each step runs game time, then waits in real time (no frames) for a request that went out.
			System.Func<int, bool, int> after = (frames, sends) =>
			{
				// The request count before this step, so the spin below ends on the first request
				// the frames caused.
				int before = server.Received.Count;
				Engine.RunFrames(frames);
				// The spin runs no frames: up to 5 s when a request is expected, 150 ms when none
				// is.
				System.Threading.SpinWait.SpinUntil(() => server.Received.Count != before, sends ? 5000 : 150);
				return server.Received.Count;
			};
			// 245 frames send nothing and 15 more send the first UPDATE; then 230 send nothing and
			// 30 more the second, so the period falls between those bounds.
			Assert.Equal(0, after(245, false));
			Assert.Equal(1, after(15, true));
			Assert.Equal(MArenaOperationConstants.UPDATE, Sent<MArenaOperation>().OpType);
			Assert.Equal(1, after(230, false));
			Assert.Equal(2, after(30, true));
		}

		[Theory]
		[InlineData(typeof(RaiseRankDelegate), -1, 2, "Vice")]
		[InlineData(typeof(ReduceRankDelegate), 1, 4, "Member")]
		public void RaisingOrReducingAMembersRankSendsTheStepAndRedrawsTheRowFromTheReply(System.Type button, int step, int rank, string shown)
		{
			// The reply's ResMember carries the new rank, 2 after raising from 3 and 4 after
			// reducing, and its Guild is cached under DGuild.
			StartServer(("MGuildOperation_12.json", J("{'ResMember': {'Id_I': 'm-2', 'NickName': 'Bob', 'Rank': " + rank + ", 'GuildId': 'g-1'}, 'Guild': {'Id_I': 'g-1', 'Name_K': 'Lions', 'Mark': 2}}")));
			app.Variables["DPlayerProfile"] = new DPlayerProfile { Id_I = "p-1", Mark = 1 };
			// The acting player p-1 is sent as PlayerId.
			app.Variables["DGuildMember"] = new DGuildMember { Id_I = "p-1", Rank = 1 };
			UIGuildMemberItemController row = Prefabs.Make<UIGuildMemberItemController>("UIGuildMemberItem");
			// Three state children state0 to state2, each holding buttons named shengzhi, jiangzhi
			// and jiahaoyou; the vip digits 1 and 2 are sprites under vipTrans.
			row.state = Enumerable.Range(0, 3).Select(i => Prefabs.Child(row.gameObject, "state" + i)).ToArray();
			foreach (string name in new[] { "shengzhi", "jiangzhi", "jiahaoyou" })
				row.state.ToList().ForEach(state => Button<UIButton>(state, name));
			foreach (string digit in new[] { "1", "2" })
				Button<UISprite>(row.vipTrans.gameObject, digit);
			row.setData(new DGuildMember { Id_I = "m-2", NickName = "Bob", Rank = 3, GuildId = "g-1" });
			// The delegate type comes from the theory's data, so its uiRootCtrl field is set by
			// reflection.
			UIDelegate delegateButton = (UIDelegate)row.gameObject.AddComponent(button);
			button.GetField("uiRootCtrl").SetValue(delegateButton, row);
			Click(delegateButton);
			RunUntil(() => row.member.Rank == rank);
			MGuildOperation sent = Sent<MGuildOperation>();
			// The sent Rank is the step, -1 to raise and 1 to reduce, not the new rank; the row
			// text is the ui.guild.rank string of the replied rank, e.g. rank2 as Vice.
			Assert.Equal((MGuildOperationConstants.CHANGE_RANK, "p-1", "m-2", "g-1", step), (sent.OpType, sent.PlayerId, sent.MemberId, sent.GuildId, sent.Rank));
			Assert.Equal(shown, row.rank.text);
			Assert.Equal("Lions", ((DGuild)app.Variables["DGuild"]).Name_K);
		}

		/// <summary>The battle scene's controller as the switch placed it, of the given battle type.</summary>
		private void InBattle(BattleType type)
		{
			GameObject scene = Prefabs.Make("Battle");
			// The controller is kept as SceneCtrl, and battleType is set through its non-public
			// setter; the quit theory shows the question and the way out depend on it.
			BattlePVEController battle = (BattlePVEController)(app.Variables["SceneCtrl"] = scene.AddComponent<BattlePVEController>());
			typeof(BattleController).GetProperty("battleType").GetSetMethod(true).Invoke(battle, new object[] { type });
		}

		[Fact]
		public void QuittingAnArenaFightAfterItsConfirmReportsTheLossKeepsTheNewRecordAndGoesBackToTheArena()
		{
			StartServer(("MArenaOperation_3.json", J("{'ReArena': {'Name': 'Ann', 'Ranking_K': 22, 'ChallentNum': 2}}")));
			InBattle(BattleType.BT_PVP_ARENA);
			Self(5);
			app.Variables["enemyArena"] = Enemy("Dan", 12);
			Click(new GameObject("Quit").AddComponent<QuitPvpDelegate>());
			// The question pauses the battle: timeScale is 0 while it is up and 1 once confirmed.
			Assert.Equal(("Run away?", 0f), (Top<ConfirmDialogue>().Text, Time.timeScale));
			Top<ConfirmDialogue>().onConfirm();
			Assert.Equal(1f, Time.timeScale);
			RunUntil(() => switches.got.Count > 0);
			MArenaOperation sent = Sent<MArenaOperation>();
			// LOSE carries the enemy's name; the reply's rank 22 and 2 challenges replace
			// selfArena's 20 and 3.
			Assert.Equal((MArenaOperationConstants.LOSE, "Dan"), (sent.OpType, sent.ReArena.Name));
			Assert.Equal((22, 2), (((DArena)app.Variables["selfArena"]).Ranking_K, ((DArena)app.Variables["selfArena"]).ChallentNum));
			Assert.Equal("PvpScene", Assert.Single(switches.got)["sceneName"]);
			Assert.Null(TopUI());
		}

		[Theory]
		[InlineData(BattleType.BT_PVP_ARENA, false, "Run away?", null)]
		[InlineData(BattleType.BT_PVP_GUILDBATTLE_HERO, true, "Leave the guild fight?", "GuildCombat")]
		public void CancellingAQuitResumesTheBattlesSpeedAndAGuildFightIsLeftWithoutReport(BattleType type, bool confirm, string asked, string back)
		{
			StartServer();
			InBattle(type);
			// A cancelled quit returns to this 1.6, a confirmed one sets 1.
			BattleController.battleTimeScale = 1.6f;
			Click(new GameObject("Quit").AddComponent<QuitPvpDelegate>());
			Assert.Equal(asked, Top<ConfirmDialogue>().Text);
			(confirm ? (System.Action)Top<ConfirmDialogue>().onConfirm : Top<ConfirmDialogue>().onCancel)();
			// Three frames for any switch or request a choice would bring.
			Engine.RunFrames(3);
			Assert.Equal(confirm ? 1f : 1.6f, Time.timeScale);
			// Only the confirmed guild fight switches, to GuildCombat; a cancelled arena quit
			// switches nowhere, and neither posts.
			Assert.Equal(back == null ? new object[0] : new object[] { back }, switches.got.Select(e => e["sceneName"]));
			Assert.Equal(0, server.Posts);
		}

		// Rankings and worship of the top three.

		[Fact]
		public void TheRankingButtonCachesTheSortedKingdomsAndTheKingRankingAndAnEnemyKingsInfoOpenOverTheCurrentScene()
		{
			// SORT returns two kingdoms, cached under KingdomList in reply order.
			StartServer(("MKingdomOperation_1.json", J("{'ResKingdomList': [{'Id_I': 'k-2', 'Name': 'Rex', 'Mark': 1}, {'Id_I': 'k-5', 'Name': 'Ivy', 'Mark': 1}]}")));
			app.Variables["DBag"] = new DBag(); // as the login leaves it
			Click(new GameObject("Ranking").AddComponent<RankingDelegate>());
			RunUntil(() => app.Variables.ContainsKey("KingdomList"));
			Assert.Equal(MKingdomOperationConstants.SORT, Sent<MKingdomOperation>().OpType);
			Assert.Equal(new[] { "k-2", "k-5" }, ((List<DKingdom>)app.Variables["KingdomList"]).Select(k => k.Id_I));
			// The king scene becomes current; its own Game.PopUI wiring records what the king
			// buttons push.
			GameObject king = Prefabs.Child(appObject, "KingScene");
			(app.Variables["current_scene"], app.Variables["KingSceneRoot"]) = ("KingScene", king);
			RecordingAction popups = Wire<RecordingAction>(king, "Game.PopUI");
			UIKingSceneController scene = Prefabs.Make<UIKingSceneController>("UIKingScene");
			typeof(UIKingSceneController).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, scene);
			UIKingEnemy enemy = Prefabs.Make<UIKingEnemy>("UIKingEnemy");
			// difficulty is set by reflection; the info tap copies it to KingBattleDifficulty.
			typeof(UIKingEnemy).GetProperty("difficulty").SetValue(enemy, 2);
			scene.uiEnemyList.Add(enemy);
			Click(new GameObject("KingRanking").AddComponent<OpenKingRankingDelegate>());
			Button<OpenEnemyKingInfoDelegate>(enemy.gameObject, "info").ctrl = enemy;
			Click(enemy.transform.Find("info"));
			Engine.RunFrames(1);
			// King ranking pushes UIKingtop from Global and the enemy info UIKingCombatInfo-1 from
			// KingScene with the enemy as param, and the enemy's effect is turned off.
			Assert.Equal(new object[] { "UIKingtop", "UIKingCombatInfo-1" }, popups.got.Select(e => e["uiName"]));
			Assert.Equal(new object[] { "Global", "KingScene" }, popups.got.Select(e => e["bundleName"]));
			Assert.Same(enemy, popups.got[1]["param"]);
			Assert.False(enemy.effect.activeSelf);
			Assert.Equal(2, app.Variables["KingBattleDifficulty"]);
		}

		/// <summary>The home ranking screen of Global: title, grid, three podium slots and figures, the row with its worship button.</summary>
		private UIHomeRankingController Rankings()
		{
			UIHomeRankingItemController row = Prefabs.Make<UIHomeRankingItemController>("UIHomeRankingItem");
			// The row's worship button is wired to its own row.
			row.worshipButton.gameObject.AddComponent<WorShipTopThreeDelegate>().ctrl = row;
			UIHomeRankingController screen = Prefabs.Make<UIHomeRankingController>("UIHomeRanking");
			(screen.itemObj, screen.kingRootObj) = (row.gameObject, Prefabs.Make<UIKingdomController>("UIKingdomRoot").gameObject);
			screen.grid.gameObject.AddComponent<UIGrid>();
			screen.topThreeTrans = Enumerable.Range(1, 3).Select(i => Prefabs.Child(screen.gameObject, "top" + i).transform).ToArray();
			screen.topKingThreeTrans = Enumerable.Range(1, 3).Select(i => Prefabs.Child(screen.gameObject, "king" + i).transform).ToArray();
			screen.guildIcon = Enumerable.Range(1, 3).Select(i => Button<UISprite>(screen.guildIconGob, "icon" + i)).ToArray();
			foreach (string tab in new[] { "Toggle-1", "Toggle-2", "Toggle-3" })
				Button<SwitchHomeRankingDelegate>(screen.gameObject, tab).root = screen.gameObject;
			AssetBundle.RegisterAsset("UIHomeRanking", screen.gameObject);
			// Pushing the screen starts its home-ranking request; the test waits for
			// guildBattleTenList before reading it.
			return UIManager.pushUI("Global", "UIHomeRanking", null).GetComponent<UIHomeRankingController>();
		}

		/// <summary>
		/// The row instantiated under the i-th podium slot.
		/// </summary>
		private static UIHomeRankingItemController Podium(UIHomeRankingController screen, int i) => screen.topThreeTrans[i].GetComponentInChildren<UIHomeRankingItemController>();

		[Fact]
		public void TheRankingTabsShowGuildsVipsAndTheSeasonAndWorshippingAVipRewardsOnce()
		{
			// One reply fills the guild, VIP and season rankings; the second answers the worship.
			// The season's empty second entry is shown as Vacant.
			StartServer(("MHomeRankingOperation_1.json", J("{'ResGuildList': [{'Id_I': 'g-1', 'Name_K': 'Lions', 'Icon': 'lion'}], 'VipRanking': {'Ranking': [{'Id_I': 'v-1', 'Kingdom': {'Id_I': 'k-1', 'Name': 'Rex'}}]},"
				+ " 'SeasonRanking': {'Season': 3, 'Ranking': ['k-7', '']}, 'ResKingdomList': [{'Id_I': 'k-7', 'Name': 'Ivy'}]}")),
				("MPlayerProfileOperation_5.json", J("{'ResKingdom': {'Id_I': 'k1', 'Mark': 2, 'WorshipNum': 1}, 'PlayerProfile': {'Id_I': 'p-1', 'Mark': 2, 'Level_K': 3}}")));
			app.Variables["DKingdom"] = new DKingdom { Id_I = "k1", Mark = 1 };
			app.Variables["DPlayerProfile"] = new DPlayerProfile { Id_I = "p-1", Mark = 1 };
			app.Variables["DBag"] = new DBag { Id_I = "bag-1" };
			RecordingAction popups = OnApplication<RecordingAction>("Game.PopUI");
			UIHomeRankingController screen = Rankings();
			RunUntil(() => screen.guildBattleTenList != null);
			// The screen opens on the guild battle tab, whose podium has no worship button.
			Assert.Equal(("Guild battle", "[e3ad87]Lions", "lion"), (screen.titleL.text, Podium(screen, 0).rname.text, screen.guildIcon[0].spriteName));
			Assert.False(Podium(screen, 0).worshipButton.gameObject.activeSelf);
			// Toggle-3 shows the season: Ivy of k-7 first, found in ResKingdomList, then the empty
			// entry as Vacant with no worship button.
			Click(screen.transform.Find("Toggle-3"));
			Assert.Equal(("Season 3", "[e3ad87]Ivy", "[403b3b]Vacant"), (screen.titleL.text, Podium(screen, 0).rname.text, Podium(screen, 1).rname.text));
			Assert.Equal(new[] { true, false }, new[] { 0, 1 }.Select(i => Podium(screen, i).worshipButton.gameObject.activeSelf));
			// Toggle-2 lists the VIPs, each podium row with a kingdom figure in the king podium.
			Click(screen.transform.Find("Toggle-2"));
			UIHomeRankingItemController vip = Podium(screen, 0);
			Assert.Equal(("Diamond VIP", "[e3ad87]Rex", "Worship"), (screen.titleL.text, vip.rname.text, vip.worshipContent.text));
			Assert.NotNull(screen.topKingThreeTrans[0].GetComponentInChildren<UIKingdomController>());
			Click(vip.worshipButton);
			RunUntil(() => ((DKingdom)app.Variables["DKingdom"]).WorshipNum == 1);
			MPlayerProfileOperation sent = Sent<MPlayerProfileOperation>();
			// WORSHIP carries the VIP's id, type 1 and the bag id; the reply's kingdom (WorshipNum
			// 1) and profile (Level_K 3) replace the cache.
			Assert.Equal((MPlayerProfileOperationConstants.WORSHIP, "v-1", 1, "bag-1"), (sent.OpType, sent.PlayerId, sent.WorshipType, sent.BagId));
			Assert.Equal(3, ((DPlayerProfile)app.Variables["DPlayerProfile"]).Level_K);
			Engine.RunFrames(1);
			// The vip worship row's award list is popped as collectList once a frame has run.
			Assert.Equal(new[] { "prop-1X2" }, ((Dictionary<string, object>)Assert.Single(popups.got)["param"])["collectList"]);
			// The button turns to Worshipped and is disabled, so it cannot worship again.
			Assert.Equal(("Worshipped", false), (vip.worshipContent.text, vip.worshipButton.isEnabled));
		}

		// The rules, the way home and a hero's info.

		[Fact]
		public void TheRulesOpenOverTheArenaTheirCloseButtonTakesThemDownAndTheHomeButtonSwitchesHomeAtOnce()
		{
			UIPvpRuleController rules = Prefabs.Make<UIPvpRuleController>("UIPvpguize");
			// The rules' close button, found again by name below.
			Button<QuitePvpRuleDelegate>(rules.gameObject, "close");
			AssetBundle.RegisterAsset("UIPvpguize", rules.gameObject);
			// The rules push through pvpRoot's Game.PopUI.
			Wire<PopUIAction>(pvpRoot, "Game.PopUI");
			// Rank 20 takes the rewards of the range 11-20.
			Self(0);
			// Award rows are keyed by rank range; for rank 20 the 11-20 row's two entries fill
			// diamond with 50 and pvpRes with 7, and gold stays 0.
			Table(new IArenaAward { Id = "1-10", AwardIdList = new[] { "r1X90" } }, new IArenaAward { Id = "11-20", AwardIdList = new[] { "r1X50", "rpX7" } });
			Click(new GameObject("Rules").AddComponent<OpenPvpRuleDelegate>());
			Engine.RunFrames(1);
			rules = TopUI().GetComponent<UIPvpRuleController>();
			Assert.Equal(("50", "0", "7"), (rules.diamond.text, rules.gold.text, rules.pvpRes.text));
			// Closing pops the rules and empties the stack.
			Click(TopUI().transform.Find("close"));
			Assert.Null(TopUI());
			// The home switch is recorded on the click itself, with no frame run.
			Click(new GameObject("Home").AddComponent<PvpBackHomeDelegate>());
			Assert.Equal("Home", Assert.Single(switches.got)["sceneName"]);
		}

		[Fact]
		public void AnEnemyHerosInfoOpensWithoutOperationsAtItsPlaceInTheEnemysTeamAndAnEmptySlotOpensNone()
		{
			Self(5);
			Arena(Enemy("Dan", 12, "e-1", "e-2"));
			ShipPrepareScreens();
			UIPvpEnemyPrepareController prepare = TapEnemy(0);
			// Recorded rather than pushed, so the event's parameters can be read.
			RecordingAction popups = Wire<RecordingAction>(pvpRoot, "Game.PopUI");
			Click(Item(prepare.anchor2, 1, true).transform.Find("info"));
			// The third enemy slot is empty; its info tap sends nothing, so only e-2's event comes
			// in.
			Click(Item(prepare.anchor2, 2, true).transform.Find("info"));
			Engine.RunFrames(1);
			Dictionary<string, object> info = (Dictionary<string, object>)Assert.Single(popups.got)["param"];
			Assert.Equal(("UIHeroInfo_now", "Global"), (popups.got[0]["uiName"], popups.got[0]["bundleName"]));
			// index 1 is e-2's place in the enemy's HeroList; reason backpack and noOperation true
			// open it read-only.
			Assert.Equal(("e-2", "backpack", 1, true), (((DHero)info["heroData"]).Id_I, info["reason"], info["index"], info["noOperation"]));
			Assert.Same(prepare.profileData.HeroList, info["showList"]);
		}
	}
}
