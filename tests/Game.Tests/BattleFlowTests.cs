/*
 * Builds a small monster battle, a home dungeon and lone roles in code, then drives them through
 * button clicks and fired game events, checking time scale, animation state, messages sent to the
 * test server and positions frame by frame. Fight fills the battle fields that PauseButton and
 * both pause tests read. Role and Wire put move actions on a role's processor, and Fire reaches
 * them by event name. Each test starts and ends by resetting the tutorial singleton, so a tutorial
 * started in one test cannot make a later pause click fail.
 */
using System.Collections.Generic;
using System.Reflection;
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
	/// The battle's flow: pausing, continuing and restarting a fight; the dungeon's dropped box and
	/// emitted heroes; and the move actions that walk roles to their places over frames.
	/// </summary>
	public class BattleFlowTests : GameTestBase
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so this reset runs before every test.
		/// </summary>
		public BattleFlowTests()
		{
			FreshTutorial();
		}

		public override void Dispose()
		{
			// The reset comes before the base cleanup, so a tutorial started by this test does not
			// outlive it.
			FreshTutorial();
			base.Dispose();
		}

		/// <summary>The tutorial is a plain singleton: a fresh one, not running, for each game.</summary>
		private static void FreshTutorial()
		{
			// Nulling the private static instance drops any tutorial a test started; the pause
			// test depends on this to stop its clicks being refused.
			typeof(NewbFSM).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}

		private static void Click(Component button)
		{
			// SendMessage calls OnClick on every component of the button's object, as a real click
			// would.
			button.gameObject.SendMessage("OnClick");
		}

		private static T Child<T>(GameObject parent, string name) where T : Component
		{
			return Prefabs.Child(parent, name).AddComponent<T>();
		}

		/// <summary>A processor on obj with the given actions, each on a child object of its own, as a role's prefab wires them.</summary>
		private static T Wire<T>(GameObject obj, string fireKey) where T : AbstractAction
		{
			// An existing processor is reused, so every action wired onto one role shares a single
			// processor and action list.
			ActionProcessor processor = obj.GetComponent<ActionProcessor>() ?? obj.AddComponent<ActionProcessor>();
			// Only the first Wire on an object creates the list; later calls append to it.
			if (processor.actionList == null)
				processor.actionList = new ActionCollection();
			T action = Child<T>(obj, fireKey);
			// Fire uses these keys as event names, which is how a test reaches a given action.
			action.fireKey = fireKey;
			// The move test fires the same walk action three times, and every wired action gets
			// this type.
			action.actionType = ActionType.AT_REPEAT;
			processor.actionList.Param.Add(new ActionCollectionItem { Action = action });
			return action;
		}

		private static void Fire(string name, GameObject target, params (string key, object value)[] param)
		{
			// Each pair becomes an event parameter; the actions read keys such as roleCtrl,
			// targetPos or run.
			GameEvent e = LuaUtil.createGameEvent(name);
			foreach (var (key, value) in param)
				e.Param.Add(key, value);
			EventManager.Instance.pushEventAndExcute(e, target);
		}

		// Pause, continue and restart.

		private BattlePVEMonsterController battle;
		/// <summary>
		/// Set by Fight; the pause tests check these after each click.
		/// </summary>
		private UIBattleController battleUI;
		private tk2dSpriteAnimator wizardBody;
		private tk2dSpriteAnimator wizardBall;

		/// <summary>
		/// A monster fight in progress as the pause and continue buttons read it: the battle
		/// controller under "BattleRoot" (its frame work is not tested here, so it is disabled), its
		/// battle screen from the Battle bundle past the "ready" mark, one wizard (job 2) with its
		/// body animation and skill ball on its avatar, and the monster fought. The team table,
		/// target and screen links are what the battle's own setup leaves in its properties.
		/// </summary>
		private void Fight()
		{
			LoadBundles("Battle");
			GameObject root = new GameObject("Battle-Monster");
			battle = root.AddComponent<BattlePVEMonsterController>();
			battle.enabled = false;
			app.Variables["BattleRoot"] = root;
			// Registering the prefab under "UIBattle" is what lets UINode.create below find it.
			AssetBundle.RegisterAsset("UIBattle", Prefabs.Make<UIBattleController>("UIBattle").gameObject);
			battleUI = UINode.create("Battle", "UIBattle", UIManager.Instance.uiMainAttach).GetComponent<UIBattleController>();
			// The screen's battle link is private, so it is set by reflection; without it the
			// pause button has no battle to check.
			typeof(UIBattleController).GetField("battleCtrl", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(battleUI, battle);
			battleUI.hideReady();

			BattleHeroController wizard = Child<BattleHeroController>(root, "hero-1");
			wizard.ctrlRoot = battle;
			wizard.spec = new IHero { Id = "hero-1", Gift = "2" };
			wizard.curBattle[2] = 100;
			RoleAvatorController avatar = Child<RoleAvatorController>(wizard.gameObject, "RA");
			wizardBody = Child<tk2dSpriteAnimator>(avatar.gameObject, "A-MO-1");
			// The body has to be playing, or the pause test could not show that the pause stopped
			// it.
			wizardBody.Play("walk");
			GameObject effects = Prefabs.Child(avatar.gameObject, "ae-4");
			SkillBallController ball = Child<SkillBallController>(effects, "ball-2");
			wizardBall = Child<tk2dSpriteAnimator>(ball.gameObject, "ball");
			// With no particle systems, the ball's only animator is the one the pause test checks.
			ball.psList = new List<ParticleSystem>();
			ball.tkList = new List<tk2dSpriteAnimator> { wizardBall };
			avatar.gameObjectParam = new GameObjectCollection();
			// The avatar finds its body and effects by these keys; the pause test expects both the
			// body and the ball under "ae-4" to stop.
			avatar.gameObjectParam.param.Add(new GameObjectCollectionItem { key = "A-MO-1", obj = wizardBody.gameObject });
			avatar.gameObjectParam.param.Add(new GameObjectCollectionItem { key = "ae-4", obj = effects });
			wizard.avatorCtrl = avatar;

			BattleMonsterController monster = Child<BattleMonsterController>(root, "monster-1");
			monster.ctrlRoot = battle;
			monster.data = new IMonster { Id = "monster-1", SkillList = new[] { "null" } };

			// Teams 1 to 3 all have a list, and only team 2 holds the wizard.
			typeof(BattleController).GetProperty("teamTable").SetValue(battle, new Dictionary<int, List<BattleHeroController>>
				{ { 1, new List<BattleHeroController>() }, { 2, new List<BattleHeroController> { wizard } }, { 3, new List<BattleHeroController>() } });
			typeof(BattleController).GetProperty("curTeamTarget").SetValue(battle, monster);
			typeof(BattleController).GetProperty("battleUIScript").SetValue(battle, battleUI);
		}

		private PauseGameDelegate PauseButton()
		{
			// The button sits on the battle screen, and uiRoot points back at that screen.
			PauseGameDelegate pause = Child<PauseGameDelegate>(battleUI.gameObject, "Pause");
			pause.uiRoot = battleUI.gameObject;
			return pause;
		}

		[Fact]
		public void PauseFreezesTheFightAndShowsTheBossContinueResumesItAtBattleSpeedRestartDoesNothing()
		{
			// The server has no replies, and the restart check at the end expects no posts.
			StartServer();
			Fight();
			// The boss screen of the Battle bundle, with its five skill slots.
			UIBattleBossController bossPrefab = Prefabs.Make<UIBattleBossController>("UIBattleBoss");
			// The boss screen looks its slots up by name, for example Find("1") below.
			for (int i = 1; i <= 5; i++)
				Child<UISprite>(bossPrefab.skillRoot.gameObject, i.ToString());
			AssetBundle.RegisterAsset("UIBattleBoss", bossPrefab.gameObject);
			OnApplication<PopUIAction>("Game.PopUI");
			// The monster's name is looked up under ui.monster.name plus its Id, so "monster-1"
			// shows as "Ogre".
			Strings("{\"ui.monster.name.monster-1\": \"Ogre\"}");

			Click(PauseButton());

			// Pausing sets time scale to 0, stops the screen, stops the body and pauses the ball.
			Assert.Equal(0f, Time.timeScale);
			Assert.False(battleUI.running);
			Assert.False(wizardBody.Playing);
			Assert.True(wizardBall.Paused);
			// The boss screen opens over frames, not during the click, so the test waits for it.
			RunUntil(() => UIManager.Instance.getCurUI() != null);
			UIBattleBossController boss = UIManager.Instance.getCurUI().GetComponent<UIBattleBossController>();
			Assert.Same(battleUI, boss.bcCtrl);
			Assert.Equal("Ogre", boss.monsterName.text);
			Assert.Equal("ui-icon-buff-0", boss.monsterElements.spriteName);
			Assert.False(boss.skillRoot.Find("1").gameObject.activeSelf);
			Assert.False(boss.passiveSkillName.gameObject.activeSelf);
			// The battle's own pause (the black mask) is not what the button uses.
			Assert.False(battle.isPause);

			ContinueBattleDelegate resume = Child<ContinueBattleDelegate>(boss.gameObject, "Continue");
			resume.uiRoot = boss.gameObject;
			Click(resume);

			// Continue restores the battle's own time scale, not 1.
			Assert.Equal(BattleController.battleTimeScale, Time.timeScale);
			Assert.True(battleUI.running);
			Assert.False(wizardBall.Paused);
			Assert.Null(UIManager.Instance.getCurUI());
			// Unity destroys objects at the end of a frame; after one frame, its overloaded ==
			// reports the closed screen as null.
			Engine.RunFrames(1);
			Assert.True(boss == null);

			// The restart button's class has no click handler and its reply handlers are never
			// attached: a click sends nothing and changes nothing.
			Click(Child<RestartBattleDelegate>(battleUI.gameObject, "Restart"));
			Engine.RunFrames(5);
			Assert.Equal(0, server.Posts);
			Assert.Null(UIManager.Instance.getCurUI());
		}

		[Fact]
		public void PauseIsRefusedDuringTheTutorialAndDoesNothingWhenAlreadyPausedOrTheBattleMayPauseItself()
		{
			Fight();
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			RecordingAction screens = OnApplication<RecordingAction>("Game.PopUI");
			// The tutorial row's scene matches the battle root's name, so its first step begins
			// here.
			Table(new INewb { Id = "newb-1", Scene = "Battle-Monster", CameraAnchor = "null" });
			// The tutorial's first step starts in the battle's scene.
			app.Variables["current_scene"] = "Battle-Monster";
			NewbFSM.instance.init(new[] { "newb-1" }, null);
			NewbFSM.instance.startNewb();
			PauseGameDelegate pause = PauseButton();

			// During the tutorial the click only raises this error; time scale and the running
			// screen are left as they were.
			Click(pause);
			Assert.Equal("ui.confirm.error.you are in newb", Assert.Single(errors.got)["message"]);
			Assert.Equal(1f, Time.timeScale);
			Assert.True(battleUI.running);

			FreshTutorial();
			// With the tutorial cleared, canPause set means the battle may pause itself, so the
			// button does nothing.
			battle.canPause = true;
			Click(pause);
			battle.canPause = false;
			// With the screen already stopped, a click counts as already paused and does nothing
			// either.
			battleUI.running = false;
			Click(pause);
			Engine.RunFrames(2);

			// Only the tutorial's error is recorded, no screen opens, and the animations are
			// untouched.
			Assert.Single(errors.got);
			Assert.Empty(screens.got);
			Assert.Equal(1f, Time.timeScale);
			Assert.True(wizardBody.Playing);
			Assert.False(wizardBall.Paused);
		}

		// Drops and emitted heroes.

		[Fact]
		public void DroppingADungeonBoxSendsItsSlotHidesTheBoxTakesTheNewDungeonAndClosesTheDialog()
		{
			// The reply carries the dungeon after the drop: monster index 2 and box types [1, 0,
			// 0].
			StartServer(("MDungeonOperation_9.json", "{\"ResDungeon\": {\"Id_I\": \"d-1\", \"RefId\": \"dungeon-1\", \"MonsterIdx\": 2, \"BoxType\": [1, 0, 0]}}"));
			LoadBundles("Home");
			app.Variables["isFriendHome"] = false;
			Table(new IDungeon { Id = "dungeon-1", DungeonBoxRefId = "pool-1" });
			// The test expects Box3 to be slot 2, so the dialog reads 30 from OpenBoxCum[2] and
			// the message sends BoxPoint 2.
			Table(new IDungeonBoxPool { Id = "pool-1", OpenBoxCum = new long[] { 0, 0, 30 } });
			OnApplication<PopUIAction>("Game.PopUI");
			UIDungeonBoxSelectOpenController dialog = Prefabs.Make<UIDungeonBoxSelectOpenController>("UIbaoxiangxuanzhe");
			AssetBundle.RegisterAsset("UIbaoxiangxuanzhe", dialog.gameObject);
			// The dungeon layer under the home scene and its third box, as the scene holds them.
			DungeonController dungeon = Prefabs.Make<DungeonController>("dungeon-1");
			dungeon.transform.SetParent(new GameObject("Home").transform, false);
			// Slot 2 holds a box before the drop, and the reply clears it.
			dungeon.setData(new DDungeon { Id_I = "d-1", RefId = "dungeon-1", BoxType = new List<int> { 1, 0, 1 } });
			DungeonBoxController box = Child<DungeonBoxController>(dungeon.gameObject, "Box3");
			box.gameObject.AddComponent<Animator>();
			box.boxType = Child<tk2dSprite>(box.gameObject, "sprite");
			box.effect = Child<ParticleSystem>(box.gameObject, "effect");
			box.setData(dungeon);

			box.onClick();
			RunUntil(() => UIManager.Instance.getCurUI() != null);
			UIDungeonBoxSelectOpenController open = UIManager.Instance.getCurUI().GetComponent<UIDungeonBoxSelectOpenController>();
			Assert.Same(box, open.dungeonBoxCtrl);
			Assert.Equal("30", open.needDiamond.text);
			DropDungeonBoxDelegate drop = Child<DropDungeonBoxDelegate>(open.gameObject, "Drop");
			drop.ctrl = open;
			Click(drop);
			// The waiting mark shows while the request is in flight; the dialog closes only after
			// the reply.
			Assert.True(UIManager.waiting.isShow);
			RunUntil(() => UIManager.Instance.getCurUI() == null);

			MDungeonOperation sent = (MDungeonOperation)server.Received.Find(m => m is MDungeonOperation);
			Assert.Equal(MDungeonOperationConstants.DROP_BOX, sent.OpType);
			Assert.Equal("d-1", sent.DungeonId);
			Assert.Equal(2, sent.BoxPoint);
			Assert.False(box.gameObject.activeSelf);
			Assert.False(box.effect.gameObject.activeSelf);
			// The dungeon's data is swapped for the reply's.
			Assert.Equal(2, dungeon.data.MonsterIdx);
			Assert.Equal(new List<int> { 1, 0, 0 }, dungeon.data.BoxType);
			Assert.False(UIManager.waiting.isShow);
		}

		[Fact]
		public void EmittingHeroesSendsTheHighestKeyedOneIntoTheLayerEveryThreeTenthsUntilNoneWait()
		{
			DungeonController dungeon = Prefabs.Make<DungeonController>("dungeon-1");
			dungeon.transform.SetParent(new GameObject("Home").transform, false);
			EmitHeroAction emit = Wire<EmitHeroAction>(dungeon.gameObject, "Game.EmitHero");
			emit.root = dungeon.gameObject;
			HeroController first = Child<HeroController>(new GameObject("Waiting"), "hero-1");
			HeroController second = Child<HeroController>(first.transform.parent.gameObject, "hero-2");
			first.gameObject.SetActive(false);
			second.gameObject.SetActive(false);
			// Keys 1 and 2: the higher key, second, is the one sent out first.
			dungeon.emitTable[1] = first;
			dungeon.emitTable[2] = second;

			// At 0.02 s a frame, a 0.3 s delay is 15 frames, so nothing shows after 14 and second
			// shows within 3 more.
			Fire("Game.EmitHero", dungeon.gameObject, ("delay", "0.3"));
			Engine.RunFrames(14);
			Assert.False(second.gameObject.activeSelf);
			RunUntil(() => second.gameObject.activeSelf, 3);
			// An emitted hero is moved under the dungeon's role root and activated.
			Assert.Same(dungeon.roleRoot, second.transform.parent);
			Assert.False(first.gameObject.activeSelf);
			int frames = 0;
			// The next hero comes about 15 frames later, so 14 to 18 allows some slack.
			RunUntil(() => { frames++; return first.gameObject.activeSelf; }, 40);
			Assert.InRange(frames, 14, 18);
			Assert.Same(dungeon.roleRoot, first.transform.parent);
			// Each emitted hero leaves the table, and the action finishes once it is empty.
			Assert.Empty(dungeon.emitTable);

			Engine.RunFrames(40);
			Assert.True(emit.Finished);
		}

		// The move actions.

		/// <summary>
		/// A hero standing at from, with a processor on its object holding the walk action; the walk
		/// is left without its moved object, which it takes from the event's role.
		/// </summary>
		private static HeroController Role(Vector3 from, out MoveToAction walk)
		{
			HeroController role = new GameObject("hero-1").AddComponent<HeroController>();
			role.transform.localPosition = from;
			walk = Wire<MoveToAction>(role.gameObject, "Game.MoveTo");
			walk.speed = 100;
			return role;
		}

		[Fact]
		public void MoveToWalksTheRoleAtItsSpeedOverFramesToTheTargetAndStops()
		{
			MoveToAction walk;
			HeroController role = Role(Vector3.zero, out walk);

			// From (0, 0) to (30, 40) is 50 units; at 100 units a second that is 0.5 s, or 25
			// frames.
			Fire("Game.MoveTo", role.gameObject, ("roleCtrl", role), ("targetPos", new Vector3(30, 40, 0)));

			Assert.False(walk.Finished);
			Assert.Same(role.gameObject, walk.roleObject);
			// These are the values the action sets when the target lies to the right.
			Assert.True(role.isRight);
			Assert.Equal("walk_L", role.baseAnimation);
			Engine.RunFrames(10);
			// 100 units a second along (0.6, 0.8): 20 units in ten 0.02 s frames.
			Assert.Equal(12f, role.transform.localPosition.x, 3);
			Assert.Equal(16f, role.transform.localPosition.y, 3);
			// Ten frames are done and 15 are left, so 20 is enough.
			RunUntil(() => walk.Finished, 20);
			Assert.Equal(new Vector3(30, 40, 0), role.transform.localPosition);
			Assert.Equal("idle_L", role.baseAnimation);

			// Already there: it stops at once without walking; a new speed walks faster, leftwards.
			Fire("Game.MoveTo", role.gameObject, ("roleCtrl", role), ("targetPos", new Vector3(30, 40, 0)));
			Assert.True(walk.Finished);
			// The role here comes under monsterCtrl: 40 units at 400 a second is 0.1 s, or 5
			// frames.
			Fire("Game.MoveTo", role.gameObject, ("monsterCtrl", role), ("targetPos", new Vector3(-10, 40, 0)), ("newSpeed", 400f));
			Assert.False(role.isRight);
			Assert.Equal("walk", role.baseAnimation);
			RunUntil(() => walk.Finished, 6);
			Assert.Equal(new Vector3(-10, 40, 0), role.transform.localPosition);
		}

		[Fact]
		public void RepeatMovesGoToTheSecondPointThenTheFirstWithAnIdlePauseBeforeEach()
		{
			MoveToAction walk;
			HeroController role = Role(Vector3.zero, out walk);
			MoveRepeatAction wander = Wire<MoveRepeatAction>(role.gameObject, "Game.MoveRepeat");
			wander.moveAction = walk;
			wander.roleObject = role.gameObject;
			// The points are 40 units apart, 0.4 s or 20 frames at speed 100, and the first move
			// from zero is 10 frames.
			Vector3 one = new Vector3(-20, 0, 0), two = new Vector3(20, 0, 0);

			Fire("Game.MoveRepeat", role.gameObject, ("roleCtrl", role), ("pos1", one), ("pos2", two));
			Engine.RunFrames(1);
			// The first move waits for its idle time (up to 5 s) too.
			Assert.Equal(Vector3.zero, role.transform.localPosition);
			foreach (Vector3 target in new[] { two, one, two })
			{
				// An idle wait of up to 5 s (250 frames) plus at most 20 frames of walking fits in
				// the 400-frame limit.
				RunUntil(() => role.transform.localPosition == target, 400);
				// One more frame leaves the role at the point with the walk finished, which is the
				// idle pause before the next move.
				Engine.RunFrames(1);
				Assert.Equal(target, role.transform.localPosition);
				Assert.True(walk.Finished);
			}
			// The repeat action goes on moving and never finishes.
			Assert.False(wander.Finished);
		}

		[Fact]
		public void DisappearingHeroesWalkOrRunToTheirPointAndAreDestroyedThere()
		{
			foreach (bool run in new[] { false, true })
			{
				MoveToAction walk;
				// From x 5 to x 65 is 60 units: 30 frames at walking speed 100, or 10 frames at
				// run speed 300.
				HeroController hero = Role(new Vector3(5, 0, 0), out walk);
				MoveToAction runTo = Wire<MoveToAction>(hero.gameObject, "Game.RunTo");
				runTo.speed = 300;
				runTo.roleObject = hero.gameObject;
				MoveDisappearAction leave = Wire<MoveDisappearAction>(hero.gameObject, "Game.MoveDisappear");
				leave.moveAction = walk;
				leave.runAction = runTo;
				leave.jumpAction = Wire<TimingAction>(hero.gameObject, "Game.JumpTiming");
				leave.roleObject = hero.gameObject;

				Fire("Game.MoveDisappear", hero.gameObject, ("roleCtrl", hero), ("targetPos", new Vector3(65, 0, 0)), ("run", run));

				// Only the chosen action starts; the other stays finished.
				Assert.Equal(run, walk.Finished);
				Assert.Equal(!run, runTo.Finished);
				// One frame before arrival the hero still exists, and it is destroyed within the
				// next few frames.
				Engine.RunFrames(run ? 9 : 29);
				Assert.True(hero != null);
				RunUntil(() => hero == null, 3);
			}
		}

		[Fact]
		public void MoveAttackRunsToItsPlaceThenAsksForTheAttackOnce()
		{
			MoveToAction walk;
			HeroController role = Role(Vector3.zero, out walk);
			MoveToAction runTo = Wire<MoveToAction>(role.gameObject, "Game.RunTo");
			// 40 units at 200 a second is 0.2 s, or 10 frames, before the attack is asked for.
			runTo.speed = 200;
			runTo.roleObject = role.gameObject;
			MoveAttackAction charge = Wire<MoveAttackAction>(role.gameObject, "Game.MoveAttack");
			charge.moveAction = runTo;
			charge.roleObject = role.gameObject;
			// The recorder catches the attack event fired at the role under this key.
			RecordingAction attacks = Wire<RecordingAction>(role.gameObject, "Game.AttackTo");

			Fire("Game.MoveAttack", role.gameObject, ("monsterCtrl", role), ("pos", new Vector3(40, 0, 0)), ("attackPos", new Vector3(60, 0, 0)), ("rate", 2f));
			Engine.RunFrames(5);
			Assert.Empty(attacks.got);
			// The walk action is left unused; only the run moves the role.
			Assert.True(walk.Finished);
			RunUntil(() => attacks.got.Count > 0, 10);
			// Twenty more frames show that the attack is asked for only once and that the role
			// stays at pos, not attackPos.
			Engine.RunFrames(20);

			Assert.Equal(new Vector3(40, 0, 0), role.transform.localPosition);
			Dictionary<string, object> attack = Assert.Single(attacks.got);
			Assert.Same(role, attack["monsterCtrl"]);
			Assert.Equal(new Vector3(60, 0, 0), attack["targetPos"]);
			Assert.Equal(2f, attack["rate"]);
			Assert.True(charge.Finished);
		}

		[Fact]
		public void UIMoveToWalksAScreenRoleToItsUIPosition()
		{
			UIMonsterController role = Child<UIMonsterController>(UIManager.Instance.uiAttach.gameObject, "monster-1");
			// From x 100 to x -50 is 150 units: at speed 250 that is 0.6 s, or 30 frames.
			role.transform.localPosition = new Vector3(100, -50, 0);
			// Its prefab leaves the moved object unset: the action takes the role's own.
			UIMoveToAction walk = Wire<UIMoveToAction>(role.gameObject, "Game.UIMoveTo");
			walk.speed = 250;

			Fire("Game.UIMoveTo", role.gameObject, ("roleCtrl", role), ("targetPos", new Vector3(-50, -50, 0)));
			Assert.False(role.isRight);
			Assert.Equal("walk", role.baseAnimation);
			Engine.RunFrames(10);
			// Ten frames at 0.02 s cover 50 units, taking x from 100 to 50.
			Assert.Equal(50f, role.transform.localPosition.x, 3);
			RunUntil(() => walk.Finished, 25);

			Assert.Equal(new Vector3(-50, -50, 0), role.transform.localPosition);
			// On arrival the animation goes back to idle.
			Assert.Equal("idle", role.baseAnimation);
		}
	}
}
