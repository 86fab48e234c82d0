/*
 * Drives the combat prepare screen and the king battles through their tap handlers, then checks
 * the screens, the team variables, the messages posted and the recorded scene-switch events. The
 * constructor fills one spec dictionary, keyed by row type name and then row id, and points app
 * variables at the profile, kingdom and hero list fields. Each test therefore sets up by changing
 * those same objects: Hero adds to the shared list, and BattleTeam or KingBattleTeam is set on the
 * shared profile before the screen opens. Tests that reach the server call StartServer with their
 * reply files first. They then read what was posted through Sent and what the switch handler
 * recorded.
 */
using System.Collections.Generic;
using com.message.thrift.battle;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Combat preparation: the prepare screen of each battle type (its team, buttons and team
	/// skill), filling and emptying the team, starting the battle through the game server stand-in
	/// and the battle scene it switches to; and the king and kingdom-season battles: preparing,
	/// entering and quitting them.
	/// </summary>
	public class CombatPrepareTests : GameTestBase
	{
		/// <summary>
		/// The same object is stored as DPlayerProfile, so team lists assigned to it in a test are
		/// what the prepare screen reads when it opens.
		/// </summary>
		private readonly DPlayerProfile profile = new DPlayerProfile { Id_I = "p1", Mark = 1, Level_K = 7 };
		/// <summary>
		/// KingCompetitionNum starts at 2. The quit theory expects it to stay 2 for battles other
		/// than the king's, and the king-loss reply to set it to 1.
		/// </summary>
		private readonly DKingdom kingdom = new DKingdom { Id_I = "k1", Name = "North", Mark = 1, KingCompetitionNum = 2 };
		/// <summary>
		/// The same list is stored as HeroList, so heroes added by Hero after the constructor are
		/// still seen as owned.
		/// </summary>
		private readonly List<DHero> heroes = new List<DHero>();
		/// <summary>
		/// Spec tables by row class name, then by row id; installed as the app's spec config.
		/// </summary>
		private readonly Dictionary<string, Dictionary<string, object>> spec = new Dictionary<string, Dictionary<string, object>>();

		/// <summary>
		/// Runs before every test and sets up the Global bundle, localized strings, spec rows and
		/// shared variables that each test starts from.
		/// </summary>
		public CombatPrepareTests()
		{
			LoadBundles("Global");
			// Rally and Ward are the texts the tests expect in passiveSkillName for the warrior's
			// and the priest's team skill.
			Strings("{\"ui.battle.teamskill\": \"Team skill\", \"ui.skill.name.sk-p1\": \"Rally\", \"ui.skill.name.sk-p2\": \"Ward\", \"ui.king.fightForce\": \"King power\"}");
			app.Config["spec"] = spec;
			// Warriors (job 1) carry the team skill sk-p1, priests (job 2) sk-p2, wizards (job 3) none.
			string[] none = new string[0];
			// All three hero specs share the same stats and skills apart from job and team skill,
			// so only those two can make the tests differ.
			foreach (var (id, job, skill) in new[] { ("h-war", 1, "sk-p1"), ("h-pri", 2, "sk-p2"), ("h-wiz", 3, "null") })
				Row(id, new IHero { Id = id, Job = job, PassiveSkill = skill, Quality = 1, ActiveSkill = "sk-a", Gift = "null", BattleProperty = new float[] { 10, 10, 100, 5, 0, 0 }, BattleIncrease = new float[6], BattleIncreaseby10 = new float[6], Fetters = none, Face = none, Equip = none, CycleSkill = none });
			Row("star-1-0", new IHeroStarUp { Id = "star-1-0" });
			foreach (string skill in new[] { "sk-a", "sk-p1", "sk-p2" })
				Row(skill, new ISkill { Id = skill, Icon = "icon-" + skill });
			// The king test expects 90 as BattleLimitTime in the switch parameters, the value of
			// this row.
			Row("constant-13", new IConstant { Id = "constant-13", Value = 90 });
			// The wild theory expects the revive food's count from the FoodList entry whose RefId
			// is this row's id.
			Row("food-28", new IFood { Id = "food-28", Icon = "revive" });
			app.Variables["DPlayerProfile"] = profile;
			app.Variables["DKingdom"] = kingdom;
			app.Variables["HeroList"] = heroes;
			app.Variables["isFriendHome"] = false;
			ShipPrepareScreen();
		}

		/// <summary>
		/// Files the row under its runtime class name, so an IHero row with id h-war lands in
		/// spec["IHero"]["h-war"]; a later row with the same type and id replaces the earlier one.
		/// </summary>
		private void Row(string id, object row)
		{
			string table = row.GetType().Name;
			if (!spec.ContainsKey(table))
				spec[table] = new Dictionary<string, object>();
			spec[table][id] = row;
		}

		/// <summary>An owned hero: power and defence are its battle buffs.</summary>
		private DHero Hero(string id, string refId, int power = 0, int defence = 0, double hp = 1, int fightForce = 100)
		{
			// OwnerId_K matches the kingdom's id. An hp of 0 marks a fallen hero, which the
			// auto-fill test expects to be left out.
			DHero hero = new DHero { Id_I = id, RefId = refId, OwnerId_K = "k1", Level = 1, Star = 1, RemainHpPercent = hp, FightForce = fightForce };
			// Only the first two of the six buff entries are set; the rest stay 0.
			hero.BattleBuff = new List<double> { power, defence, 0, 0, 0, 0 };
			heroes.Add(hero);
			return hero;
		}

		/// <summary>Taps the fight button in the given scene and gives the prepare screen it opens.</summary>
		private UICombatPrepareController OpenIn(string scene)
		{
			// The scene name chooses the battle type: World gives BT_PVE_WORLD, PvpScene
			// BT_PVP_ARENA and WildAdventure BT_PVE_WILD, as the scene theory checks.
			app.Variables["current_scene"] = scene;
			Click(new GameObject("Fight").AddComponent<ShowCombatPrepareDelegate>().gameObject);
			return Screen();
		}

		/// <summary>
		/// Reads the top UI, so it throws if nothing has been pushed.
		/// </summary>
		private static UICombatPrepareController Screen() => UIManager.Instance.getCurUI().GetComponent<UICombatPrepareController>();

		/// <summary>
		/// Slots are children of gridTrans named by their index, "0" first.
		/// </summary>
		private static UICombatPrepareItemController Slot(UICombatPrepareController screen, int index) => screen.gridTrans.Find(index.ToString()).GetComponent<UICombatPrepareItemController>();

		/// <summary>
		/// Maps a slot index as a string to a hero id; an empty slot has no key.
		/// </summary>
		private Dictionary<string, string> Team() => (Dictionary<string, string>)app.Variables["team"];

		/// <summary>
		/// Sends OnClick to every component on the object, as a tap would.
		/// </summary>
		private static void Click(GameObject button) => button.SendMessage("OnClick");

		/// <summary>
		/// Gives the first posted message of type T, or null if none of that type was posted.
		/// </summary>
		private T Sent<T>() where T : class => server.Received.Find(m => m is T) as T;

		/// <summary>Puts the action on a processor of the target, fired by fireKey, as a scene wires it.</summary>
		private static T On<T>(GameObject target, string fireKey) where T : AbstractAction
		{
			// Each call adds a new processor to the target, holding just this one action.
			ActionProcessor processor = target.AddComponent<ActionProcessor>();
			T action = new GameObject(fireKey).AddComponent<T>();
			action.fireKey = fireKey;
			action.actionType = ActionType.AT_REPEAT;
			processor.actionList = new ActionCollection();
			processor.actionList.Param.Add(new ActionCollectionItem { Action = action });
			return action;
		}

		/// <summary>
		/// The switch event carries the new scene's parameters under "param".
		/// </summary>
		private static Dictionary<string, object> SceneParam(Dictionary<string, object> switchEvent) => (Dictionary<string, object>)switchEvent["param"];

		// Combat preparation.

		[Fact]
		public void FightInTheWorldShowsTheTeamAndStartSendsItAndSwitchesToTheMonsterBattle()
		{
			// The reply's ResLevel supplies ChestNum 2 and its profile Level_K 9, which the switch
			// parameters and the stored profile are then expected to hold.
			StartServer(("MEnterBattle_1.json", "{\"ResLevel\": {\"Id_I\": \"lv-3\", \"RefId\": \"level-3\", \"ChestNum\": 2}, \"ResPlayerProfile\": {\"Id_I\": \"p1\", \"Mark\": 5, \"Level_K\": 9}}"));
			Row("level-3", new ILevel { Id = "level-3", Elemnent = 2, BossList = new[] { "boss-1" }, BubbleProbability = 0.4f });
			Hero("w1", "h-war", fightForce: 300);
			Hero("p1", "h-pri", fightForce: 200);
			// "sold" names no hero in HeroList, so slot 1 stays empty. The shown force is 300 +
			// 200 = 500.
			profile.BattleTeam = new List<string> { "w1", "sold", "p1" };
			app.Variables["current_level"] = new DLevel { Id_I = "lv-3", RefId = "level-3" };
			app.Variables["CurDungeonId"] = "dungeon-2";
			RecordingAction switches = OnApplication<RecordingAction>("Game.SwitchScene");

			UICombatPrepareController screen = OpenIn("World");

			Assert.Equal(BattleType.BT_PVE_WORLD, screen.battleType);
			// A hero no longer owned leaves its slot empty.
			Assert.Equal("w1", Slot(screen, 0).heroData.Id_I);
			Assert.True(Slot(screen, 1).empty.activeSelf);
			Assert.Equal("p1", Slot(screen, 2).heroData.Id_I);
			Assert.Equal("500", screen.fightForce.text);
			Assert.Equal("Rally", screen.passiveSkillName.text);

			// Only the two owned heroes go into TeamList, in slot order, with the gap dropped.
			Click(screen.startBattleButton);
			RunUntil(() => switches.got.Count > 0);

			MEnterBattle sent = Sent<MEnterBattle>();
			Assert.Equal(MEnterBattleConstants.ENTER_BATTLE_WORLD, sent.OpType);
			Assert.Equal("lv-3", sent.LevelId);
			Assert.Equal("dungeon-2", sent.DungeonId);
			Assert.Equal(new[] { "w1", "p1" }, sent.TeamList);
			Assert.Equal("Battle-Monster", switches.got[0]["sceneName"]);
			Dictionary<string, object> param = SceneParam(switches.got[0]);
			Assert.Equal(BattleType.BT_PVE_WORLD, param["BattleType"]);
			Assert.Equal(new[] { "w1", "p1" }, ((List<DHero>)param["BattleTeam"]).ConvertAll(h => h.Id_I));
			Assert.Equal(new[] { "boss-1" }, param["BattleEnemy"]);
			// "b-2" follows the level-3 row's Elemnent of 2.
			Assert.Equal("b-2", param["BattleBK"]);
			Assert.Equal(2, param["BattleChestNum"]);
			Assert.Equal(9, ((DPlayerProfile)app.Variables["DPlayerProfile"]).Level_K);
			// Unity's == reports a destroyed component as null, so this checks that the screen was
			// closed on the switch.
			Assert.True(screen == null);
		}

		/// <summary>
		/// The auto-fill test expects warriors ranked by defence, with w-fallen left out at 0 hp,
		/// giving w-tough 50, w-mid 20, w-weak 5. Priests rank by power, p-high 30 then p-low 10,
		/// and the one wizard is z-1. Taking warrior, priest, wizard in turn over five slots gives
		/// w-tough, p-high, z-1, w-mid, p-low, so w-weak is left out. Five heroes at 100 each show
		/// 500.
		/// </summary>
		[Fact]
		public void AutoFillTakesJobsInTurnStrongestFirstWarriorsByDefenceOthersByPowerAndLeavesTheFallenOut()
		{
			Hero("w-weak", "h-war", power: 90, defence: 5);
			Hero("w-fallen", "h-war", defence: 99, hp: 0);
			Hero("w-tough", "h-war", defence: 50);
			Hero("w-mid", "h-war", defence: 20);
			Hero("p-low", "h-pri", power: 10, defence: 90);
			Hero("p-high", "h-pri", power: 30);
			Hero("z-1", "h-wiz", power: 1);
			profile.BattleTeam = new List<string>();
			UICombatPrepareController screen = OpenIn("World");
			Engine.RunFrames(1);

			Click(screen.transform.Find("autoAllocate").gameObject);

			Assert.Equal(new[] { "w-tough", "p-high", "z-1", "w-mid", "p-low" }, new[] { Team()["0"], Team()["1"], Team()["2"], Team()["3"], Team()["4"] });
			Assert.Equal("w-mid", Slot(screen, 3).heroData.Id_I);
			Assert.Equal("500", screen.fightForce.text);
		}

		/// <summary>
		/// Removing the warrior drops the force from 200 to 100 and the warrior bubble odds from
		/// 50% to 0%. The team skill moves to p1's sk-p2, shown as Ward.
		/// </summary>
		[Fact]
		public void RemovingAHeroEmptiesItsSlotAndTheTeamSkillPassesToTheNextHero()
		{
			Hero("w1", "h-war");
			Hero("p1", "h-pri");
			profile.BattleTeam = new List<string> { "w1", "p1" };
			UICombatPrepareController screen = OpenIn("World");
			Assert.Equal("sk-p1", app.Variables["teamSkill"]);
			Assert.Equal("50%", screen.warriorBubbleOdds.text);

			Click(Slot(screen, 0).info.transform.Find("remove").gameObject);

			Assert.False(Team().ContainsKey("0"));
			Assert.True(Slot(screen, 0).empty.activeSelf);
			Assert.Equal("100", screen.fightForce.text);
			Assert.Equal("0%", screen.warriorBubbleOdds.text);
			Assert.Equal("sk-p2", app.Variables["teamSkill"]);
			Assert.Equal("Ward", screen.passiveSkillName.text);
		}

		/// <summary>
		/// Each row gives the scene, the battle type expected, the hero expected in slot 0, and
		/// whether the start button and the revive-food icon show. The world team comes from
		/// BattleTeam, the arena team from selfArena's HeroList, and the wild team from DFoodCity's
		/// WildTeam.
		/// </summary>
		[Theory]
		[InlineData("World", BattleType.BT_PVE_WORLD, "w1", true, false)]
		[InlineData("PvpScene", BattleType.BT_PVP_ARENA, "p1", false, false)]
		[InlineData("WildAdventure", BattleType.BT_PVE_WILD, "z1", true, true)]
		public void EachSceneOpensThePrepareScreenOfItsBattleTypeWithThatTypesTeamAndButtons(string scene, BattleType type, string first, bool start, bool reviveFood)
		{
			Hero("w1", "h-war");
			Hero("p1", "h-pri");
			Hero("z1", "h-wiz");
			profile.BattleTeam = new List<string> { "w1" };
			app.Variables["selfArena"] = new DArena { HeroList = new List<DHero> { heroes[1] } };
			app.Variables["DFoodCity"] = new DFoodCity { WildTeam = new List<string> { "z1" } };
			app.Variables["FoodList"] = new List<DFood> { new DFood { RefId = "food-28", FoodNum = 3 } };

			UICombatPrepareController screen = OpenIn(scene);

			Assert.Equal(type, screen.battleType);
			Assert.Equal(5, screen.teamNum);
			Assert.Equal(first, Slot(screen, 0).heroData.Id_I);
			Assert.Equal(start, screen.startBattleButton.activeSelf);
			Assert.Equal(!start, screen.confirmArenaTeamButton.activeSelf);
			Assert.Equal(reviveFood, screen.reviveFoodIcon.transform.parent.gameObject.activeSelf);
			// The arena fights without food or team skill.
			Assert.Equal(type != BattleType.BT_PVP_ARENA, Slot(screen, 0).foodIcon.transform.parent.gameObject.activeSelf);
			Assert.Equal(type != BattleType.BT_PVP_ARENA, screen.passiveSkillName.transform.parent.gameObject.activeSelf);
			if (reviveFood)
				Assert.Equal("3", screen.reviveFoodNum.text);
		}

		/// <summary>
		/// Three taps are made: start with an empty world team, start on a guardian screen with
		/// TrainTimes 0, and confirm an arena team of only two heroes. Only the last two raise
		/// COMMON_ERROR, so the empty world team is refused without that event. No tap posts
		/// anything, and a screen is still open afterwards.
		/// </summary>
		[Fact]
		public void StartAndSaveAreRefusedWithoutATeamTrainingTimesOrFiveHeroesAndTheFetterButtonTogglesThePanel()
		{
			StartServer();
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			Hero("w1", "h-war");
			Hero("p1", "h-pri");
			profile.BattleTeam = new List<string>();
			Click(OpenIn("World").startBattleButton);

			app.Variables["DVip"] = new DVip { TrainTimes = 0 };
			app.Variables["DGuildMember"] = new DGuildMember { GuardianBattleTeam = new List<string> { "w1" } };
			// Pushed directly with its battle and enemy type; this battle type gives ten slots.
			UIManager.pushUI("Global", "UICombatPrepare", new Dictionary<string, object> { { "BattleType", BattleType.BT_PVE_GUARDIAN }, { "EnemyType", BattleEnemyType.BET_GUARDIAN } });
			UICombatPrepareController guardian = Screen();
			Assert.Equal(10, guardian.teamNum);
			Assert.Equal("0", guardian.remainTrainTimes.text);
			Click(guardian.startBattleButton);

			app.Variables["selfArena"] = new DArena { HeroList = new List<DHero>(heroes) };
			Click(OpenIn("PvpScene").confirmArenaTeamButton);
			Engine.RunFrames(20);

			Assert.Equal(0, server.Posts);
			Assert.Equal(new object[] { "ui.guild.training times is not enough", "ui.Pvp.lessThan5Hero" }, errors.got.ConvertAll(e => e["message"]));
			Assert.NotNull(Screen());

			// The first tap hides the fetter panel, so it starts shown; the second shows it again.
			GameObject fetters = guardian.transform.Find("fetterButton").gameObject;
			Click(fetters);
			Assert.False(guardian.fetterTrans.gameObject.activeSelf);
			Click(fetters);
			Assert.True(guardian.fetterTrans.gameObject.activeSelf);
		}

		// King and kingdom-season battles.

		/// <summary>
		/// The enemy king's popup in the King scene, its enemy stored as it stores it; inactive, as
		/// showing or closing it redraws the King scene's screen, which these tests do not build.
		/// </summary>
		private UIKingEnemyInfo EnemyInfo(DKingdom enemy)
		{
			// The enemy is also stored as EnemyKingdom, a variable the king and season flows read.
			GameObject popup = new GameObject("UIKingEnemyInfo");
			popup.SetActive(false);
			UIKingEnemyInfo info = popup.AddComponent<UIKingEnemyInfo>();
			info.enemy = enemy;
			app.Variables["EnemyKingdom"] = enemy;
			app.Variables["current_scene"] = "KingScene";
			return info;
		}

		/// <summary>
		/// p1 fills slot 0 from KingBattleTeam. The king force of 300 is w1's alone, w1 being the
		/// only hero staying in the building, since slot 1's empty string names no hero. The king
		/// screen has ten slots and hides the team-skill row. Start then posts ENTER_BATTLE_KING
		/// with the same team and switches to Battle-King with the enemy object itself as
		/// BattleEnemy.
		/// </summary>
		[Fact]
		public void ChallengingAKingPreparesTheKingTeamAndStartSendsItAndSwitchesToTheKingBattle()
		{
			StartServer(("MEnterBattle_2.json", "{}"));
			Hero("w1", "h-war", fightForce: 300);
			Hero("p1", "h-pri", fightForce: 200);
			profile.KingBattleTeam = new List<string> { "p1" };
			app.Variables["BuildingList"] = new List<DBuilding> { new DBuilding { StayHero = new Dictionary<int, string> { { 0, "w1" }, { 1, "" } } } };
			DKingdom enemy = new DKingdom { Id_I = "k9", Name = "South", KingFightTeam = new List<string>() };
			ToKingCombatPrepareDelegate challenge = new GameObject("Challenge").AddComponent<ToKingCombatPrepareDelegate>();
			challenge.uiRootCtrl = EnemyInfo(enemy);
			RecordingAction switches = OnApplication<RecordingAction>("Game.SwitchScene");

			Click(challenge.gameObject);

			UICombatPrepareController screen = Screen();
			Assert.Equal(BattleType.BT_PVE_KING, screen.battleType);
			Assert.Equal(10, screen.gridTrans.childCount);
			Assert.Equal("p1", Slot(screen, 0).heroData.Id_I);
			// The king's power is that of the heroes staying in his buildings.
			Assert.Equal("300", screen.fightForce.text);
			Assert.Equal("King power", screen.fightForce.parent.GetComponent<UILabel>().text);
			Assert.False(screen.passiveSkillName.transform.parent.gameObject.activeSelf);

			Click(screen.startBattleButton);
			RunUntil(() => switches.got.Count > 0);

			MEnterBattle sent = Sent<MEnterBattle>();
			Assert.Equal(MEnterBattleConstants.ENTER_BATTLE_KING, sent.OpType);
			Assert.Equal(new[] { "p1" }, sent.TeamList);
			Assert.Equal("Battle-King", switches.got[0]["sceneName"]);
			Dictionary<string, object> param = SceneParam(switches.got[0]);
			Assert.Same(enemy, param["BattleEnemy"]);
			Assert.Equal("b-king", param["BattleBK"]);
			Assert.Equal(90f, param["BattleLimitTime"]);
		}

		/// <summary>
		/// With KingCompetitionNum 0, the tap fires Game.ChallentNum on the object stored as
		/// KingSceneRoot and opens nothing. With 1, KingTeam copies the enemy's KingFightTeam by
		/// index. "x" is not owned, so index 1 is missing.
		/// </summary>
		[Fact]
		public void ChallengeWithNoneLeftRaisesTheCountEventAndOtherwiseKeepsTheEnemyTeamsSlotsOfOwnedHeroes()
		{
			Hero("w1", "h-war");
			Hero("p1", "h-pri");
			profile.KingBattleTeam = new List<string>();
			app.Variables["BuildingList"] = new List<DBuilding>();
			kingdom.KingCompetitionNum = 0;
			GameObject kingScene = new GameObject("KingScene");
			app.Variables["KingSceneRoot"] = kingScene;
			RecordingAction counts = On<RecordingAction>(kingScene, "Game.ChallentNum");
			ToKingCombatPrepareDelegate challenge = new GameObject("Challenge").AddComponent<ToKingCombatPrepareDelegate>();
			challenge.uiRootCtrl = EnemyInfo(new DKingdom { Id_I = "k9", KingFightTeam = new List<string> { "p1", "x", "w1" } });

			Click(challenge.gameObject);
			Assert.Single(counts.got);
			Assert.Null(UIManager.Instance.getCurUI());
			Assert.False(app.Variables.ContainsKey("KingTeam"));

			kingdom.KingCompetitionNum = 1;
			Click(challenge.gameObject);
			// A hero not owned leaves a gap at its slot.
			Assert.Equal(new Dictionary<string, string> { { "0", "p1" }, { "2", "w1" } }, app.Variables["KingTeam"]);
			Assert.Equal(BattleType.BT_PVE_KING, Screen().battleType);
		}

		/// <summary>
		/// The reply's ResKingdom becomes EnemyKingdom. Its SeasonTeamList is the enemy side, and
		/// the own kingdom's SeasonTeamList is the team; the two kingdoms' names go along as
		/// selfName and enemyName.
		/// </summary>
		[Fact]
		public void SeasonBattleAsksTheServerForAnOpponentAndSwitchesToTheSeasonBattleAgainstIt()
		{
			StartServer(("MKingdomSeasonOperation_6.json", "{\"ResKingdom\": {\"Id_I\": \"k7\", \"Name\": \"East\", \"SeasonTeamList\": [{\"Id_I\": \"e1\", \"RefId\": \"h-pri\"}]}}"));
			kingdom.SeasonTeamList = new List<DHero> { Hero("w1", "h-war") };
			RecordingAction switches = OnApplication<RecordingAction>("Game.SwitchScene");

			Click(new GameObject("SeasonFight").AddComponent<ToKingSeasonBattleDelegate>().gameObject);
			RunUntil(() => switches.got.Count > 0);

			Assert.Equal(MKingdomSeasonOperationConstants.START_BATTLE, Sent<MKingdomSeasonOperation>().OpType);
			Assert.Equal("k7", ((DKingdom)app.Variables["EnemyKingdom"]).Id_I);
			Assert.Equal("Battle-KingSeason", switches.got[0]["sceneName"]);
			Dictionary<string, object> param = SceneParam(switches.got[0]);
			Assert.Equal("w1", Assert.Single((List<DHero>)param["BattleTeam"]).Id_I);
			Assert.Equal("e1", Assert.Single((List<DHero>)param["BattleEnemy"]).Id_I);
			Assert.Equal("North", param["selfName"]);
			Assert.Equal("East", param["enemyName"]);
		}

		/// <summary>
		/// OpenKingCombatPreDelegate opens UIKingCombatPrepare through the Game.PopUI handler on
		/// HomeRoot. EnterKingBattleDelegate then posts COMPETITION_SUCCESS against k9 at
		/// difficulty 1 and closes it. The reply's KingCompetitionNum of 1 replaces the 2 set in
		/// the constructor.
		/// </summary>
		[Fact]
		public void WinningAgainstTheEnemyKingReportsItAndClosesTheScreenWithTheKingdomUpdated()
		{
			StartServer(("MKingdomOperation_11.json", "{\"ResKingdom\": {\"Id_I\": \"k1\", \"Mark\": 4, \"KingCompetitionNum\": 1}}"));
			EnemyInfo(new DKingdom { Id_I = "k9" });
			AssetBundle.RegisterAsset("UIKingCombatPrepare", Prefabs.Make<UIController>("UIKingCombatPrepare").gameObject);
			GameObject home = new GameObject("Home");
			app.Variables["HomeRoot"] = home;
			On<PopUIAction>(home, "Game.PopUI");

			Click(new GameObject("OpenKingPrepare").AddComponent<OpenKingCombatPreDelegate>().gameObject);
			RunUntil(() => UIManager.Instance.getCurUI() != null);
			Assert.Equal("UIKingCombatPrepare", UIManager.Instance.getCurUI().name);

			Click(new GameObject("Win").AddComponent<EnterKingBattleDelegate>().gameObject);
			RunUntil(() => UIManager.Instance.getCurUI() == null);

			MKingdomOperation sent = Sent<MKingdomOperation>();
			Assert.Equal(MKingdomOperationConstants.COMPETITION_SUCCESS, sent.OpType);
			Assert.Equal("k9", sent.EnemyId);
			Assert.Equal(1, sent.Difficulty);
			Assert.Equal(1, ((DKingdom)app.Variables["DKingdom"]).KingCompetitionNum);
		}

		/// <summary>The battle scene's controller as the switch placed it, of the given battle type.</summary>
		private void InBattle(BattleType type)
		{
			GameObject scene = new GameObject("Battle");
			// Inactive so that the battle controller's Start does not run.
			scene.SetActive(false);
			BattlePVEController battle = scene.AddComponent<BattlePVEController>();
			// battleType is declared on BattleController with a non-public setter, so its set
			// method is fetched with nonPublic true and invoked.
			typeof(BattleController).GetProperty("battleType").GetSetMethod(true).Invoke(battle, new object[] { type });
			app.Variables["SceneCtrl"] = battle;
			// The confirm dialog the quit tap pops: a prefab whose ConfirmDialogue writes its text
			// to the Text child's label, registered under its name, with a handler for
			// POP_CONFIRM_DLG.
			GameObject dialog = Prefabs.Make("CommonConfirm-2");
			dialog.AddComponent<ConfirmDialogue>().textLabel = Prefabs.Child(dialog, "Text").AddComponent<UILabel>();
			AssetBundle.RegisterAsset("CommonConfirm-2", dialog);
			OnApplication<PopConfirmDlgAction>(UIManager.POP_CONFIRM_DLG);
		}

		/// <summary>
		/// The tap only shows the confirm dialog, with no post; onConfirm then switches to the
		/// scene given for the type. Only the king battle posts COMPETITION_LOSE, and its reply
		/// sets the count from 2 to 1. Ten more frames after the switch let Assert.Single catch a
		/// second switch.
		/// </summary>
		[Theory]
		[InlineData(BattleType.BT_PVE_KING, "KingScene")]
		[InlineData(BattleType.BT_PVE_GUILDBATTLE_NPC, "GuildCombat")]
		[InlineData(BattleType.BT_PVP_GUILDBATTLE_HERO, "GuildCombat")]
		[InlineData(BattleType.BT_PVE_GUARDIAN, "GuildScene")]
		public void QuittingABattleAfterConfirmingReportsAKingsLossAndGoesBackToTheSceneOfItsType(BattleType type, string back)
		{
			StartServer(("MKingdomOperation_12.json", "{\"ResKingdom\": {\"Id_I\": \"k1\", \"Mark\": 3, \"KingCompetitionNum\": 1}}"));
			Strings("{\"ui.Pvp.run\": \"Run away?\"}");
			InBattle(type);
			RecordingAction switches = OnApplication<RecordingAction>("Game.SwitchScene");

			Click(new GameObject("Quit").AddComponent<QuitKingBattleDelegate>().gameObject);
			ConfirmDialogue dialog = UIManager.Instance.getCurUI().GetComponent<ConfirmDialogue>();
			Assert.Equal("Run away?", dialog.textLabel.text);
			Assert.Equal(0, server.Posts);
			dialog.onConfirm();
			RunUntil(() => switches.got.Count > 0);
			Engine.RunFrames(10);

			Assert.Equal(back, Assert.Single(switches.got)["sceneName"]);
			bool king = type == BattleType.BT_PVE_KING;
			Assert.Equal(king ? 1 : 0, server.Posts);
			if (king)
				Assert.Equal(MKingdomOperationConstants.COMPETITION_LOSE, Sent<MKingdomOperation>().OpType);
			Assert.Equal(king ? 1 : 2, ((DKingdom)app.Variables["DKingdom"]).KingCompetitionNum);
		}
	}
}
