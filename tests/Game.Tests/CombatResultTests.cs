/*
 * Drives PvE battle results, world battle entry, level and guardian sweeps, the drop-detail list
 * and the revive lists, each through its own action or tap handler. The constructor fills spec
 * tables and app variables (city, one hero, a sweep-ticket prop, VIP data) that every test shares.
 * Battle, LevelScreen, DropDetail and ReviveButton each build just the objects their flow reads,
 * with others kept inactive so their Start does not run. A test calls StartServer with a scripted
 * reply first, triggers the flow, waits with RunUntil for the screen or event, then checks the
 * posted message through Sent, the updated variables and the labels shown.
 */
using System.Collections.Generic;
using System.Linq;
using com.message.thrift.battle;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.model.thrift.global;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// PvE battles against the game server stand-in with each test's own data:
	/// starting a world battle (MEnterBattle) and finishing it (the battle's Game.CombatSuccessed /
	/// Game.CombatFailed events reaching CombatSuccessedAction / CombatFailedAction, MFinishBattle,
	/// the victory, defeat and level-up screens); sweeping a level once or ten times and sweeping
	/// the guardian; the drop-detail list and the resurrection hero list.
	/// </summary>
	public class CombatResultTests : GameTestBase
	{
		/// <summary>
		/// Runs before each test; the values here feed the worked numbers in the assertions below.
		/// </summary>
		public CombatResultTests()
		{
			app.Constant["load_from_local"] = false;
			app.Config["spec"] = new Dictionary<string, Dictionary<string, object>>();
			Strings("{}");
			app.Variables["DCity"] = new DCity { Id_I = "city-1" };
			// h-1 is the one hero the battle helper puts into the fight.
			app.Variables["HeroList"] = new List<DHero> { new DHero { Id_I = "h-1", RefId = "hero-1", Mark = 1 } };
			// prop-2 is counted as the sweep ticket: the sweep-once reply's ResSweepTicket with
			// PropNum 11 replaces this 12.
			app.Variables["PropList"] = new List<DProp> { new DProp { Id_I = "pr-2", RefId = "prop-2", PropNum = 12, Mark = 1 } };
			// TrainTimes 2 is replaced by the guardian sweep reply's 1.
			app.Variables["DVip"] = new DVip { Id_I = "v-1", VipLevel = 3, TrainTimes = 2, Mark = 1 };
			// level-1's Ap 6 is the stamina a sweep costs and the drop row's "6". Its KingdomExp
			// 12 is the sweep row's exp, its Elemnent 2 gives "b-2" and "ui-icon-buff-2", and its
			// two bosses give the monster count 2. level-0 has Type 0, which the victory test
			// expects to leave restart disabled, and Ap 3.
			Table(new ILevel { Id = "level-1", Type = 1, Ap = 6, KingdomExp = 12, Elemnent = 2, BossList = new[] { "m-1", "m-2" }, BubbleProbability = 0.2f },
				new ILevel { Id = "level-0", Type = 0, Ap = 3, BossList = new[] { "m-1" } });
			// Rows by player level: the level-up screen shows 55 then 60 for levels 4 and 5, and
			// level 5's 60 is the stamina maximum on the world screen.
			Table(new IPlayer { Id = "4", Power = 55, PowerUp = 4 }, new IPlayer { Id = "5", Power = 60, PowerUp = 5 });
			// CanSweepTen is 0 only for VIP 0, so a ten-sweep at VIP 0 is refused for VIP level.
			Table(new IVip { Id = "3", CanSweepTen = 1 }, new IVip { Id = "0", CanSweepTen = 0 }, new IVip { Id = "10", CanSweepTen = 1 });
			Table(new IConstant { Id = "constant-41", Value = 3.9f });
		}

		/// <summary>Sets state whose setter is not public as the object's own setup (a screen's init, a battle's
		/// Start) would leave it: that setup builds far more (team grid, cameras, avatars) than the tests read.</summary>
		private static void Set(object target, string property, object value)
		{
			// The property is found on the runtime type and then read again from its declaring
			// type. The second lookup sees the setter even when it is non-public and declared on a
			// base class.
			System.Reflection.PropertyInfo p = target.GetType().GetProperty(property);
			p.DeclaringType.GetProperty(property).SetValue(target, value);
		}

		/// <summary>
		/// Replaces the stored profile with one at the given level and stamina (CurPower).
		/// </summary>
		private void Player(int level, double power) => app.Variables["DPlayerProfile"] =
			new DPlayerProfile { Id_I = "p-1", Level_K = level, CurExp = 20, CurPower = power, Mark = 1, LevelRecordList = new List<string>() };

		private DPlayerProfile Profile => (DPlayerProfile)app.Variables["DPlayerProfile"];

		private T Sent<T>() where T : class => server.Received.Find(m => m is T) as T;

		/// <summary>
		/// Every level made here has Id_I lv-1, the id the posted messages are expected to carry.
		/// </summary>
		private static DLevel Level(string refId, int star = 3, int challenge = 5) =>
			new DLevel { Id_I = "lv-1", RefId = refId, Star = star, ChallengeTimes = challenge, Mark = 1 };

		/// <summary>
		/// Null when no screen is open, else the top screen's object name.
		/// </summary>
		private static string TopUI() => UIManager.Instance.getCurUI() == null ? null : UIManager.Instance.getCurUI().name;

		/// <summary>A server data file's JSON written with single quotes.</summary>
		private static string J(string json) => json.Replace('\'', '"');

		/// <summary>The reward cell the result screens list awards with (diamonds shown as "zuanshi").</summary>
		private static UIAwardItemController AwardCell()
		{
			// A reward id such as r1X5 shows as sprite zuanshi with count "X5", through this
			// mapping.
			UIAwardItemController cell = Prefabs.Make<UIAwardItemController>("UIAwardItem");
			cell.textureNames = new StringCollection();
			cell.textureNames.param.Add(new StringCollectionItem { key = "diamond", value = "zuanshi" });
			return cell;
		}

		/// <summary>
		/// Gives "sprite count" for the cell named by its reward id, e.g. "zuanshi X5".
		/// </summary>
		private static string Cell(Transform anchor, string name) =>
			anchor.Find(name).GetComponent<UIAwardItemController>().resIconSprite.spriteName + " " + anchor.Find(name).GetComponent<UIAwardItemController>().resItemNum.text;

		// Start a PvE battle and finish it.

		/// <summary>The battle scene ("Battle" under the application, as ReplaceSceneAction places it) as a fight
		/// leaves it: one hero, one monster, level and times. Its object is inactive so the controller's Start,
		/// which builds the whole fight, does not run; its processor holds the finish actions as the scene wires them.</summary>
		private GameObject Battle(BattleType type, float heroHp, float monsterHp, string levelRefId = "level-1")
		{
			// Placed under the application object, named "Battle", with both bundles loaded so the
			// result screens can be made.
			LoadBundles("Battle", "Global");
			GameObject root = new GameObject("Battle");
			root.SetActive(false);
			root.transform.SetParent(appObject.transform, false);
			BattlePVEMonsterController battle = root.AddComponent<BattlePVEMonsterController>();
			// The level the finish report reads its id and type from.
			battle.sceneParam = new Dictionary<string, object> { { "BattleLevel", Level(levelRefId) } };
			BattleHeroController hero = Prefabs.Child(root, "h-1").AddComponent<BattleHeroController>();
			hero.data = ((List<DHero>)app.Variables["HeroList"])[0];
			// Index 2 is health and index 3 mana: 600 of 800 health and 50 of 200 mana are
			// reported as 0.75 and 0.25.
			hero.battleProperty = new float[] { 100, 10, 800, 200, 0, 0 };
			hero.curBattle = new float[] { 100, 10, heroHp, 50, 0, 0 };
			BattleMonsterController monster = Prefabs.Child(root, "m-1").AddComponent<BattleMonsterController>();
			monster.spec = monster.data = new IMonster { Id = "m-1" };
			// The monster's damage is its 1000 health less what remains, so a monsterHp of 0
			// counts as 1000 damage.
			monster.battleProperty = new float[] { 50, 5, 1000, 0, 0, 0 };
			monster.curBattle = new float[] { 50, 5, monsterHp, 0, 0, 0 };
			monster.damage = 1000 - monsterHp;
			Set(battle, "battleType", type);
			Set(battle, "teamList", new List<BattleHeroController> { hero });
			Set(battle, "enemyList", new List<RoleController> { monster });
			// Reported unchanged as StartTime and EndTime.
			Set(battle, "battleStartTime", 1000L);
			Set(battle, "battleEndTime", 61000L);
			app.Variables["BattleRoot"] = root;
			app.Variables["current_scene"] = "Battle";

			// Named after the objects, the fire keys Game.CombatSuccessed and Game.CombatFailed
			// match the events Finish raises on this root.
			ActionProcessor processor = root.AddComponent<ActionProcessor>();
			processor.actionList = new ActionCollection();
			foreach (AbstractAction action in new AbstractAction[] { new GameObject("CombatSuccessed").AddComponent<CombatSuccessedAction>(), new GameObject("CombatFailed").AddComponent<CombatFailedAction>() })
			{
				action.fireKey = "Game." + action.gameObject.name;
				processor.actionList.Param.Add(new ActionCollectionItem { Action = action });
			}

			// The king's portrait rig the victory screen renders the king's head with, placed under the scene's "Cache".
			app.Variables["DKingdom"] = new DKingdom { Id_I = "k-1", KingdomImage = 2, Mark = 1 };
			Prefabs.Child(appObject, "Cache");
			UIKingdomController rig = Prefabs.Make<UIKingdomController>("UIKingdomRoot");
			Prefabs.Child(rig.gameObject, "cameraAnchor");
			AssetBundle.RegisterAsset("UIKingdomRoot", rig.gameObject);
			// The victory screen lists awards in a grid, using the award cell as its item prefab.
			UICombatSuccessController win = Prefabs.Make<UICombatSuccessController>("UICombatSuccess");
			win.awardAnchor.gameObject.AddComponent<UIGrid>();
			win.awardItemPrefab = AwardCell().gameObject;
			AssetBundle.RegisterAsset("UICombatSuccess", win.gameObject);
			AssetBundle.RegisterAsset("UICombatLose", Prefabs.Make<UICombatLoseController>("UICombatLose").gameObject);
			AssetBundle.RegisterAsset("UICombatLevelUp", Prefabs.Make<UICombatLevelUpController>("UICombatLevelUp").gameObject);
			// Result screens open through Game.PopUI, so its handler is registered on the
			// application.
			OnApplication<PopUIAction>("Game.PopUI");
			return root;
		}

		/// <summary>An earlier wave of the battle's monster, killed: the same spec, all its health taken.</summary>
		private static void KilledWave(GameObject battle)
		{
			// It shares spec id m-1 with the live monster, so both land under one key in
			// MonsterHpMap. A win then reports 1000 + 1000 = 2000.
			BattleMonsterController wave = Prefabs.Child(battle, "m-1 first").AddComponent<BattleMonsterController>();
			wave.spec = wave.data = new IMonster { Id = "m-1" };
			wave.battleProperty = new float[] { 50, 5, 1000, 0, 0, 0 };
			wave.curBattle = new float[] { 50, 5, 0, 0, 0, 0 };
			wave.damage = 1000;
			// Inserted at index 0 so it comes before the live monster in enemyList.
			battle.GetComponent<BattleController>().enemyList.Insert(0, wave);
		}

		/// <summary>The battle's end as BattleController.finishBattle raises it: the result event with a 3 s delay.</summary>
		private static void Finish(GameObject battle, bool won)
		{
			// The win test asserts no post after 100 frames, so the report waits at least that
			// long after the delay is set.
			GameEvent e = LuaUtil.createGameEvent(won ? "Game.CombatSuccessed" : "Game.CombatFailed");
			e.Param.Add("delay", 3);
			EventManager.Instance.pushEventAndExcute(e, battle);
		}

		/// <summary>
		/// The reply's profile goes from level 4 to level 5, so the level-up screen opens over the
		/// victory screen. It shows 4, 5, a power-up of 5 and limits 55 and 60. Res[0] 350 is the
		/// gold and KingExp 40 the exp. level-1 is not Type 0, so restart stays enabled. Of the two
		/// award ids, only r1X5 makes a cell.
		/// </summary>
		[Fact]
		public void WonWorldBattleReportsTheFightAndOpensTheVictoryAndLevelUpScreens()
		{
			StartServer(("MFinishBattle_1.json", J("{'Award': {'Res': [350], 'KingExp': 40, 'AwardIdList': ['r1X5', 'null'], 'PlayerProfile': {'Id_I': 'p-1', 'Mark': 2, 'Level_K': 5, 'CurPower': 30}}}")));
			Player(4, 42);
			GameObject battle = Battle(BattleType.BT_PVE_WORLD, 600, 0);
			KilledWave(battle);

			Finish(battle, true);
			Engine.RunFrames(100);
			Assert.Equal(0, server.Posts);
			RunUntil(() => TopUI() == "UICombatLevelUp");

			MFinishBattle sent = Sent<MFinishBattle>();
			Assert.Equal((MFinishBattleConstants.COMBAT_SUCCESSED, "lv-1", "city-1", 1000L, 61000L), (sent.OpType, sent.LevelId, sent.CityId, sent.StartTime, sent.EndTime));
			// The hero's health and mana left as fractions; the damage the monster's two waves took.
			Assert.Equal((0.75, 0.25, 2000.0), (sent.TeamHpMap["h-1"], sent.TeamMpMap["h-1"], sent.MonsterHpMap["m-1"]));
			Assert.Equal(5, Profile.Level_K);

			UICombatSuccessController win = UIManager.Instance.uiAttach.Find("UICombatSuccess").GetComponent<UICombatSuccessController>();
			Assert.Equal(("350", "40", "5"), (win.awardGold.text, win.playerExp.text, win.playerLevel.text));
			Assert.IsType<RenderTexture>(win.kingHeadTex.mainTexture);
			Assert.True(win.restartBattleButton.isEnabled);
			Assert.True(win.awardLabel.activeSelf);
			// The "null" id is no reward.
			Assert.Equal(1, win.awardAnchor.childCount);
			Assert.Equal("zuanshi X5", Cell(win.awardAnchor, "r1X5"));

			UICombatLevelUpController up = UIManager.Instance.getCurUI().GetComponent<UICombatLevelUpController>();
			Assert.Equal(("4", "5", "5", "55", "60"), (up.preKingLevel.text, up.curKingLevel.text, up.powerUpValue.text, up.prePowerLimit.text, up.curPowerLimit.text));
		}

		/// <summary>
		/// The reply holds no profile, so the level stays 4 and the victory screen stays on top.
		/// level-0's Type 0 disables restart.
		/// </summary>
		[Fact]
		public void VictoryWithoutALevelGainOpensNoLevelUpScreenAndATutorialLevelCannotBeReplayed()
		{
			StartServer(("MFinishBattle_1.json", J("{'Award': {'Res': [90], 'KingExp': 8}}")));
			Player(4, 42);
			GameObject battle = Battle(BattleType.BT_PVE_WORLD, 800, 0, "level-0");

			Finish(battle, true);
			RunUntil(() => TopUI() == "UICombatSuccess");
			Engine.RunFrames(5);

			Assert.Equal("UICombatSuccess", TopUI());
			UICombatSuccessController win = UIManager.Instance.getCurUI().GetComponent<UICombatSuccessController>();
			Assert.Equal("90", win.awardGold.text);
			Assert.False(win.restartBattleButton.isEnabled);
		}

		/// <summary>
		/// With no Award in the reply, a won battle still opens the defeat screen. The reply's
		/// ResHeroList updates the stored hero's Star to 4.
		/// </summary>
		[Fact]
		public void WonBattleWhoseReplyHoldsNoAwardOpensTheDefeatScreen()
		{
			StartServer(("MFinishBattle_1.json", J("{'ResHeroList': [{'Id_I': 'h-1', 'RefId': 'hero-1', 'Mark': 2, 'Star': 4}]}")));
			Player(4, 42);
			GameObject battle = Battle(BattleType.BT_PVE_WORLD, 800, 0);

			Finish(battle, true);
			RunUntil(() => TopUI() == "UICombatLose");

			Assert.Equal(4, ((List<DHero>)app.Variables["HeroList"]).Single().Star);
			Assert.True(UIManager.Instance.getCurUI().GetComponent<UICombatLoseController>().restartBattleButton.isEnabled);
		}

		/// <summary>
		/// Hero health 0 is reported as 0.0. The live wave's 250 of 1000 is reported as 0.25 rather
		/// than the summed damage of a win. The reply's CurPower 36 replaces 42, and the waiting
		/// indicator is hidden again.
		/// </summary>
		[Fact]
		public void LostWorldBattleReportsWhatHealthIsLeftAndOpensTheDefeatScreen()
		{
			StartServer(("MFinishBattle_2.json", J("{'ResPlayerProfile': {'Id_I': 'p-1', 'Mark': 2, 'Level_K': 4, 'CurPower': 36}}")));
			Player(4, 42);
			GameObject battle = Battle(BattleType.BT_PVE_WORLD, 0, 250);
			KilledWave(battle);

			Finish(battle, false);
			RunUntil(() => TopUI() == "UICombatLose");

			MFinishBattle sent = Sent<MFinishBattle>();
			Assert.Equal(MFinishBattleConstants.COMBAT_FAILED, sent.OpType);
			Assert.Equal("city-1", sent.CityId);
			Assert.Equal(0.0, sent.TeamHpMap["h-1"]);
			// The monster's last wave keeps a quarter of its health.
			Assert.Equal(0.25, sent.MonsterHpMap["m-1"]);
			Assert.Equal(36.0, Profile.CurPower);
			Assert.False(UIManager.waiting.gameObject.activeSelf);
		}

		/// <summary>
		/// An error reply raises COMMON_ERROR with the server's message, opens no result screen and
		/// leaves the profile at level 4.
		/// </summary>
		[Fact]
		public void RefusedFinishReportIsRaisedAsAnErrorAndOpensNoResultScreen()
		{
			StartServer(("MFinishBattle_1.json", J("{'error': {'code': '411', 'message': 'error.battle.cheat'}}")));
			Player(4, 42);
			GameObject battle = Battle(BattleType.BT_PVE_WORLD, 800, 0);
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);

			Finish(battle, true);
			RunUntil(() => errors.got.Count > 0);
			Engine.RunFrames(5);

			Assert.Equal("error.battle.cheat", errors.got[0]["message"]);
			Assert.Null(TopUI());
			Assert.Equal(4, Profile.Level_K);
		}

		/// <summary>
		/// Slot keys "10" and "2" are sent in numeric order, h-2 first. Plain string order would
		/// put "10" first. The reply's CurPower 36 is stored, and the switch parameters carry
		/// level-1's bosses, "b-2" and ChestNum 2.
		/// </summary>
		[Fact]
		public void StartingAWorldBattleSendsTheSortedTeamAndSwitchesToTheMonsterBattle()
		{
			StartServer(("MEnterBattle_1.json", J("{'ResLevel': {'Id_I': 'lv-1', 'RefId': 'level-1', 'ChestNum': 2}, 'ResPlayerProfile': {'Id_I': 'p-1', 'Mark': 2, 'Level_K': 4, 'CurPower': 36}}")));
			Player(4, 42);
			((List<DHero>)app.Variables["HeroList"]).Add(new DHero { Id_I = "h-2", RefId = "hero-2", Mark = 1 });
			app.Variables["team"] = new Dictionary<string, string> { { "10", "h-1" }, { "2", "h-2" } };
			app.Variables["current_level"] = Level("level-1");
			app.Variables["CurDungeonId"] = "d-1";
			UICombatPrepareController prepare = Prefabs.Make<UICombatPrepareController>("UICombatPrepare");
			Set(prepare, "battleType", BattleType.BT_PVE_WORLD);
			RecordingAction switches = OnApplication<RecordingAction>("Game.SwitchScene");
			ToBattleDelegate button = new GameObject("StartBattle").AddComponent<ToBattleDelegate>();
			button.uiRootCtrl = prepare;

			button.SendMessage("OnClick");
			RunUntil(() => switches.got.Count > 0);

			MEnterBattle sent = Sent<MEnterBattle>();
			Assert.Equal((MEnterBattleConstants.ENTER_BATTLE_WORLD, "lv-1", "d-1"), (sent.OpType, sent.LevelId, sent.DungeonId));
			// Slot 2 before slot 10.
			Assert.Equal(new[] { "h-2", "h-1" }, sent.TeamList);
			Assert.Equal(36.0, Profile.CurPower);
			Assert.Equal("Battle-Monster", switches.got[0]["sceneName"]);
			Dictionary<string, object> scene = (Dictionary<string, object>)switches.got[0]["param"];
			Assert.Equal(new object[] { BattleType.BT_PVE_WORLD, "b-2", 2 }, new[] { scene["BattleType"], scene["BattleBK"], scene["BattleChestNum"] });
			Assert.Equal(new[] { "m-1", "m-2" }, (string[])scene["BattleEnemy"]);
			Assert.Equal(new[] { "h-2", "h-1" }, ((List<DHero>)scene["BattleTeam"]).Select(h => h.Id_I));
		}

		/// <summary>
		/// The city already fights two dungeons, equal to MeanwhileDungeonlimit 2. The attack is
		/// then refused with one COMMON_ERROR and no post.
		/// </summary>
		[Fact]
		public void DungeonAttackPastTheFightLimitIsRefusedWithoutARequest()
		{
			StartServer();
			((DCity)app.Variables["DCity"]).FightDungeon = new List<string> { "d-1", "d-2" };
			app.Variables["DGlobalProfile"] = new DGlobalProfile { MeanwhileDungeonlimit = 2 };
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			// The button sits under icons/1/attack1, the hierarchy the delegate is given here.
			UIAttackDungeonDelegate button = Prefabs.Child(Prefabs.Child(new GameObject("icons"), "1"), "attack1").AddComponent<UIAttackDungeonDelegate>();
			button.uiRoot = Prefabs.Make<UIUndergroundInfoController>("UIUndergroundInfo").gameObject;

			button.SendMessage("OnClick");
			Engine.RunFrames(5);

			Assert.Equal("ui.dungeon.OverDungeonFight", Assert.Single(errors.got)["message"]);
			Assert.Equal(0, server.Posts);
		}

		// Sweep once and ten times, and the guardian.

		/// <summary>The open level screen with its level, over the world scene whose UIWorld screen shows the stamina
		/// (its object inactive: WorldController's Start builds the whole map); the sweep screen with its row prefabs.</summary>
		private UICombatLevelsController LevelScreen(DLevel level)
		{
			// The level screen's lvData and WorldLevelList hold the same DLevel, so a reply that
			// updates the list entry also updates what the screen shows.
			LoadBundles("World", "Global");
			app.Variables["WorldLevelList"] = new List<DLevel> { level };
			UICombatLevelsController levels = Prefabs.Make<UICombatLevelsController>("UICombatLevels");
			levels.lvData = level;
			GameObject world = Prefabs.Child(appObject, "World");
			world.SetActive(false);
			world.AddComponent<WorldController>().uiWorldController = Prefabs.Make<UIWorldController>("UIWorld");
			app.Variables["WorldRoot"] = world;

			UICombatSweepItemController row = Prefabs.Make<UICombatSweepItemController>("UICombatSweepItem");
			// The '#' is replaced by the sweep number, e.g. "Sweep 1" or "Sweep 10".
			row.battleTimes.text = "Sweep #";
			row.awardAnchor.gameObject.AddComponent<UIGrid>();
			row.awardItemPrefab = AwardCell().gameObject;
			UICombatSweepController sweep = Prefabs.Make<UICombatSweepController>("UICombatSweep");
			sweep.sweepItem = row.gameObject;
			sweep.finishSweepItem = Prefabs.Make("UICombatSweepFinish");
			sweep.extraAward = Prefabs.Make("UICombatSweepExtra");
			sweep.gridTrans.gameObject.AddComponent<UIGrid>();
			sweep.processor.actionList = new ActionCollection();
			AssetBundle.RegisterAsset("UICombatSweep", sweep.gameObject);
			// Registered as an asset and repeating; the sweep test expects rows to appear over
			// time rather than all at once.
			TimingCallBackAction timer = Prefabs.Make<TimingCallBackAction>("TimingCallBackAction");
			timer.actionType = ActionType.AT_REPEAT;
			AssetBundle.RegisterAsset("TimingCallBackAction", timer.gameObject);
			OnApplication<PopUIAction>("Game.PopUI");
			return levels;
		}

		/// <summary>
		/// One sweep's award: gold as Res[0] and one reward id.
		/// </summary>
		private static string Award(int gold) => "{'Res': [" + gold + "], 'AwardIdList': ['r1X2']}";

		/// <summary>
		/// The reply sets stamina 24, tickets 11 and challenges 4, all shown on the level and world
		/// screens; the maximum 60 is level 5's power. One row appears and stays alone for 40
		/// frames. The finish and extra rows follow, named "2" and "3". The first row's gold is
		/// 120, and its exp 12 comes from level-1's KingdomExp.
		/// </summary>
		[Fact]
		public void SweepOnceSpendsStaminaAndATicketAndListsItsRewardsRowByRow()
		{
			StartServer(("MLevelOperation_1.json", J("{'Award': [" + Award(120) + "], 'PlayerProfile': {'Id_I': 'p-1', 'Mark': 2, 'Level_K': 5, 'CurPower': 24}, 'ResLevel': {'Id_I': 'lv-1', 'RefId': 'level-1', 'Mark': 2, 'Star': 3, 'ChallengeTimes': 4}, 'ResSweepTicket': {'Id_I': 'pr-2', 'RefId': 'prop-2', 'Mark': 2, 'PropNum': 11}}")));
			Player(5, 30);
			UICombatLevelsController levels = LevelScreen(Level("level-1"));
			CombatSweepOneDelegate button = new GameObject("SweepOne").AddComponent<CombatSweepOneDelegate>();
			button.uiRootCtrl = levels;

			button.SendMessage("OnClick");
			RunUntil(() => TopUI() == "UICombatSweep");

			MLevelOperation sent = Sent<MLevelOperation>();
			Assert.Equal((MLevelOperationConstants.SWEEP_ONE, "lv-1", "city-1"), (sent.OpType, sent.LevelId, sent.CityId));
			Assert.Equal(24.0, Profile.CurPower);
			Assert.Equal(11, ((List<DProp>)app.Variables["PropList"]).Single().PropNum);
			Assert.Equal(4, ((List<DLevel>)app.Variables["WorldLevelList"]).Single().ChallengeTimes);
			UIWorldController stamina = ((GameObject)app.Variables["WorldRoot"]).GetComponent<WorldController>().uiWorldController;
			Assert.Equal(("4", "11", "24", "60"), (levels.curChallenageTimes.text, levels.sweepTicket.text, stamina.curPower.text, stamina.maxPower.text));

			// A row a second: the sweep, then the finish row and the extra-award row.
			Transform grid = UIManager.Instance.getCurUI().GetComponent<UICombatSweepController>().gridTrans;
			RunUntil(() => grid.childCount == 1);
			Engine.RunFrames(40);
			Assert.Equal(1, grid.childCount);
			RunUntil(() => grid.childCount == 3);
			UICombatSweepItemController first = grid.Find("1").GetComponent<UICombatSweepItemController>();
			Assert.Equal(("Sweep 1", "120", "12", "zuanshi X2"), (first.battleTimes.text, first.goldLabel.text, first.expLabel.text, Cell(first.awardAnchor, "r1X2")));
			Assert.Equal(new[] { "1", "2", "3" }, Enumerable.Range(0, 3).Select(i => grid.GetChild(i).name));
		}

		/// <summary>
		/// Ten awards with gold 101 to 110 make ten rows plus the finish and extra rows, 12 in all;
		/// row "10" shows 110.
		/// </summary>
		[Fact]
		public void SweepTenTimesListsTenRewardRows()
		{
			string awards = string.Join(",", Enumerable.Range(1, 10).Select(i => Award(100 + i)));
			StartServer(("MLevelOperation_2.json", J("{'Award': [" + awards + "]}")));
			Player(5, 60);
			UICombatLevelsController levels = LevelScreen(Level("level-1", 3, 10));
			CombatSweepTenDelegate button = new GameObject("SweepTen").AddComponent<CombatSweepTenDelegate>();
			button.uiRootCtrl = levels;

			button.SendMessage("OnClick");
			RunUntil(() => TopUI() == "UICombatSweep");
			Transform grid = UIManager.Instance.getCurUI().GetComponent<UICombatSweepController>().gridTrans;
			RunUntil(() => grid.childCount == 12);

			Assert.Equal(MLevelOperationConstants.SWEEP_TEN, Sent<MLevelOperation>().OpType);
			UICombatSweepItemController last = grid.Find("10").GetComponent<UICombatSweepItemController>();
			Assert.Equal(("Sweep 10", "110"), (last.battleTimes.text, last.goldLabel.text));
		}

		/// <summary>
		/// Each row has ten, VIP, stars, challenges, stamina, tickets and the refusal expected. One
		/// sweep passes at 3 stars, 1 challenge, 6 stamina (level-1's Ap) and 1 ticket, and is
		/// refused at 5 stamina. Ten needs a VIP whose CanSweepTen is 1, 10 challenges, 60 stamina
		/// and 10 tickets, and 9, 59 or 9 is refused. At VIP 10, 1 star passes.
		/// </summary>
		[Theory]
		[InlineData(false, 0, 2, 5, 30, 12, "ui.confirmDlg.error.level star is not enough")]
		[InlineData(false, 0, 3, 0, 30, 12, "ui.confirmDlg.error.challengeTimes is not enough")]
		[InlineData(false, 0, 3, 5, 5, 12, "ui.confirmDlg.error.power is not enough")]
		[InlineData(false, 0, 3, 5, 30, 0, "ui.confirmDla.confirm.sweepTicket is not enough")]
		[InlineData(true, 0, 3, 10, 60, 12, "ui.confirmDlg.error.vip level is not enough")]
		[InlineData(true, 3, 2, 10, 60, 12, "ui.confirmDlg.error.level star is not enough")]
		[InlineData(true, 3, 3, 9, 60, 12, "ui.confirmDlg.error.challengeTimes is not enough")]
		[InlineData(true, 3, 3, 10, 59, 12, "ui.confirmDlg.error.power is not enough")]
		[InlineData(true, 3, 3, 10, 60, 9, "ui.confirmDla.confirm.sweepTicket is not enough")]
		// From VIP 10 a level needs no three stars.
		[InlineData(false, 10, 1, 1, 6, 1, null)]
		[InlineData(true, 10, 1, 10, 60, 10, null)]
		public void SweepIsRefusedUntilVipStarsChallengesStaminaAndTicketsSuffice(bool ten, int vip, int stars, int challenges, double power, int tickets, string refusal)
		{
			StartServer();
			Player(5, power);
			((DVip)app.Variables["DVip"]).VipLevel = vip;
			((List<DProp>)app.Variables["PropList"])[0].PropNum = tickets;
			UICombatLevelsController levels = LevelScreen(Level("level-1", stars, challenges));
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			GameObject button = new GameObject("Sweep");
			if (ten)
				button.AddComponent<CombatSweepTenDelegate>().uiRootCtrl = levels;
			else
				button.AddComponent<CombatSweepOneDelegate>().uiRootCtrl = levels;

			button.SendMessage("OnClick");
			Engine.RunFrames(5);

			// A sweep that passes every check posts its request; RunUntil waits for it.
			if (refusal == null)
			{
				RunUntil(() => Sent<MLevelOperation>() != null);
				Assert.Equal(ten ? MLevelOperationConstants.SWEEP_TEN : MLevelOperationConstants.SWEEP_ONE, Sent<MLevelOperation>().OpType);
				return;
			}
			Assert.Equal(refusal, Assert.Single(errors.got)["message"]);
			Assert.Equal(0, server.Posts);
		}

		/// <summary>
		/// The reply's VIP data sets TrainTimes to 1, shown on the prepare screen, and its guardian
		/// becomes GuardianList's entry at level 7. The finish screen is raised through Game.PopUI
		/// from the GuildScene bundle, with the reply's IsKilled 1, isLevelUp 0 and the stored
		/// guardian.
		/// </summary>
		[Fact]
		public void GuardianSweepShowsTheTrainTimesLeftAndRaisesItsFinishScreen()
		{
			StartServer(("MGuardianOperation_7.json", J("{'ResVipData': {'Id_I': 'v-1', 'Mark': 2, 'VipLevel': 3, 'TrainTimes': 1}, 'ResGuardian': {'Id_I': 'g-1', 'RefId': 'guardian-1', 'Mark': 2, 'Level': 7}, 'IsKilled': 1}")));
			UICombatPrepareController prepare = Prefabs.Make<UICombatPrepareController>("UICombatPrepare");
			RecordingAction pops = OnApplication<RecordingAction>("Game.PopUI");
			SweepGuardianDelegate button = new GameObject("SweepGuardian").AddComponent<SweepGuardianDelegate>();
			button.uiRootCtrl = prepare;

			button.SendMessage("OnClick");
			RunUntil(() => pops.got.Count > 0);

			Assert.Equal(MGuardianOperationConstants.SWEEP_TRAIN_GUARDIAN, Sent<MGuardianOperation>().OpType);
			Assert.Equal("1", prepare.remainTrainTimes.text);
			Assert.Equal(1, ((DVip)app.Variables["DVip"]).TrainTimes);
			DGuardian guardian = ((List<DGuardian>)app.Variables["GuardianList"]).Single();
			Assert.Equal(7, guardian.Level);
			Assert.Equal(new object[] { "UIGuardianSweepFinish", "GuildScene" }, new[] { pops.got[0]["uiName"], pops.got[0]["bundleName"] });
			Dictionary<string, object> result = (Dictionary<string, object>)pops.got[0]["param"];
			Assert.Equal(new object[] { 1, 0, guardian }, new[] { result["isKilled"], result["isLevelUp"], result["guardian"] });
		}

		/// <summary>
		/// The VIP refusal carries the needed level 3 as its param; at VIP 3 with no train times
		/// left, the train-times refusal is raised instead.
		/// </summary>
		[Theory]
		// The VIP level needed is constant-41's 3.9, cut to 3.
		[InlineData(2, 2, "ui.guild.fightvip")]
		[InlineData(3, 0, "ui.guild.training times is not enough")]
		public void GuardianSweepIsRefusedBelowTheVipLevelOrWithoutTrainTimes(int vip, int trainTimes, string refusal)
		{
			StartServer();
			app.Variables["DVip"] = new DVip { Id_I = "v-1", VipLevel = vip, TrainTimes = trainTimes, Mark = 1 };
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			SweepGuardianDelegate button = new GameObject("SweepGuardian").AddComponent<SweepGuardianDelegate>();
			button.uiRootCtrl = Prefabs.Make<UICombatPrepareController>("UICombatPrepare");

			button.SendMessage("OnClick");
			Engine.RunFrames(5);

			Assert.Equal(refusal, Assert.Single(errors.got)["message"]);
			if (vip < 3)
				Assert.Equal(new object[] { 3 }, (object[])errors.got[0]["param"]);
			Assert.Equal(0, server.Posts);
		}

		// Drops and resurrection.

		/// <summary>Opens the Global bundle's drop-detail list for a chip, as screens are opened (Game.PopUI).</summary>
		private Transform DropDetail(string chipRefId)
		{
			// Level names come from the ui.level.name strings. Equip drops are read from
			// DropEquipLevel and hero chips from DropHeroChip, in the order listed.
			LoadBundles("Global");
			Strings(J("{'ui.level.name.level-1': 'Forest', 'ui.level.name.level-0': 'Meadow'}"));
			Table(new IEquip { Id = "equip-3", DropEquipLevel = new[] { "level-1", "level-0" } });
			Table(new IHero { Id = "hero-1", DropHeroChip = new[] { "level-0" } });
			UIDropDeltailController list = Prefabs.Make<UIDropDeltailController>("UIDropDeltail");
			list.dropItem = Prefabs.Make<UIDropDetailsItemController>("UIDropDetailsItem").gameObject;
			AssetBundle.RegisterAsset("UIDropDeltail", list.gameObject);
			OnApplication<PopUIAction>("Game.PopUI");
			GameEvent e = LuaUtil.createGameEvent("Game.PopUI");
			e.Param.Add("uiName", "UIDropDeltail");
			e.Param.Add("bundleName", "Global");
			e.Param.Add("param", new DChip { Id_I = "c-1", RefId = chipRefId });
			EventManager.Instance.pushEventAndExcute(e, appObject);
			Engine.RunFrames(1);
			// The list's rows are children of gridTrans named "0", "1" and so on.
			return UIManager.Instance.getCurUI().GetComponent<UIDropDeltailController>().gridTrans;
		}

		/// <summary>
		/// Gives name, boss count, stamina and element sprite, e.g. "Forest 2 6 ui-icon-buff-2" for
		/// level-1. level-0 has no Elemnent set, so it shows "ui-icon-buff-0".
		/// </summary>
		private static string Drop(UIDropDetailsItemController item) =>
			item.levelContent.text + " " + item.monsterNum.text + " " + item.powerCost.text + " " + item.levelAttribute.spriteName;

		[Theory]
		[InlineData("equip-3", "Forest 2 6 ui-icon-buff-2", "Meadow 1 3 ui-icon-buff-0")]
		[InlineData("hero-1", "Meadow 1 3 ui-icon-buff-0")]
		public void DropDetailListsEachLevelDroppingTheChipWithBossesStaminaAndElement(string chip, params string[] levels)
		{
			Transform grid = DropDetail(chip);

			Assert.Equal(levels, Enumerable.Range(0, grid.childCount).Select(i => Drop(grid.Find(i.ToString()).GetComponent<UIDropDetailsItemController>())));
		}

		/// <summary>The prepare screen's revive button for a battle type (its init, which builds the team grid, leaves the type).</summary>
		private OpenResurrectionDelegate ReviveButton(BattleType type)
		{
			// Only battleType is set on the prepare screen, since the revive tap reads just that.
			UICombatPrepareController prepare = Prefabs.Make<UICombatPrepareController>("UICombatPrepare");
			Set(prepare, "battleType", type);
			OpenResurrectionDelegate button = new GameObject("Revive").AddComponent<OpenResurrectionDelegate>();
			button.uiRootCtrl = prepare;
			return button;
		}

		/// <summary>
		/// h-1 (0) and h-3 (-0.1) have no wild health left and are listed in that order, h-3 first.
		/// h-2 (0.4) is not listed. The first row shows the severe-wound mark, and the click type
		/// is set to ReviveWildHero.
		/// </summary>
		[Fact]
		public void WildBattleReviveListsTheHeroesWithNoWildHealthLeft()
		{
			LoadBundles("Global");
			ShipHeroList(Prefabs.Make<UIHeroController>("UIRoleRoot").gameObject);
			RoleAvatorController avatar = Prefabs.Make<RoleAvatorController>("RA");
			avatar.gameObjectParam = new GameObjectCollection { param = { new GameObjectCollectionItem { key = "A-MO-1", obj = Prefabs.Child(avatar.gameObject, "A-MO-1") } } };
			AssetBundle.RegisterAsset("RA", avatar.gameObject);
			Table(new IHero { Id = "hero-1", Quality = 1, BattleProperty = new float[6], BattleIncrease = new float[6], BattleIncreaseby10 = new float[6], Fetters = new string[0], Face = new string[0] });
			Table(new IHeroStarUp { Id = "star-1-0" });
			// The wild scene, with the kingdom and bag the login leaves.
			foreach (var (key, value) in new (string, object)[] { ("current_scene", "WildAdventure"), ("isFriendHome", false), ("DKingdom", new DKingdom { Id_I = "k-1" }), ("DBag", new DBag()), ("HeroBagList", new List<DHero>()) })
				app.Variables[key] = value;
			// Tuples are id, RemainWildHpPercent and level.
			app.Variables["HeroList"] = new[] { ("h-1", 0, 3), ("h-2", 0.4, 2), ("h-3", -0.1, 5) }.Select(h => new DHero { Id_I = h.Item1, RefId = "hero-1", RemainWildHpPercent = h.Item2,
				Level = h.Item3, Star = 1, HomeId = "", BattleBuff = new List<double> { 0, 0, 0, 0, 0, 0 } }).ToList();

			ReviveButton(BattleType.BT_PVE_WILD).SendMessage("OnClick");
			Engine.RunFrames(1);

			Assert.Equal("UIBagHeroList", TopUI());
			UIBagHeroListController list = UIManager.Instance.getCurUI().GetComponent<UIBagHeroListController>();
			Assert.Equal(new[] { "h-3", "h-1" }, list.showList.Select(h => h.Id_I));
			Assert.True(list.gridTrans.Find("0").GetComponent<UIHeroCommonListItemController>().severeWoundS.activeSelf);
			Assert.Equal("ReviveWildHero", app.Variables["heroList_click_type"]);
		}

		/// <summary>
		/// For the four guild battle types, the tap opens UIBagHeroList with the member's
		/// GuildBattleTeam object itself as its param. For the world battle it opens nothing and
		/// sets no click type.
		/// </summary>
		[Theory]
		[InlineData(BattleType.BT_PVE_GUILDBATTLE_GUARDIAN, true)]
		[InlineData(BattleType.BT_PVE_GUILDBATTLE_NPC, true)]
		[InlineData(BattleType.BT_PVP_GUILDBATTLE_DEFENSE, true)]
		[InlineData(BattleType.BT_PVP_GUILDBATTLE_HERO, true)]
		[InlineData(BattleType.BT_PVE_WORLD, false)]
		public void GuildBattleReviveListsTheGuildBattleTeamAndOtherBattlesHaveNone(BattleType type, bool listed)
		{
			Dictionary<string, DHero> team = new Dictionary<string, DHero> { { "h-1", new DHero { Id_I = "h-1" } } };
			app.Variables["DGuildMember"] = new DGuildMember { Id_I = "gm-1", GuildBattleTeam = team };
			RecordingAction pops = OnApplication<RecordingAction>("Game.PopUI");

			ReviveButton(type).SendMessage("OnClick");
			Engine.RunFrames(2);

			if (!listed)
			{
				Assert.Empty(pops.got);
				Assert.False(app.Variables.ContainsKey("heroList_click_type"));
				return;
			}
			Assert.Equal("UIBagHeroList", pops.got.Single()["uiName"]);
			Assert.Same(team, pops.got[0]["param"]);
			Assert.Equal("GuildBattleList", app.Variables["heroList_click_type"]);
		}
	}
}
