using System.Collections.Generic;
using System.Linq;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Action;
using FennoDex.Util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The fight against a monster ("Battle-Monster"): the scene is built as its scene data has it
	/// (BattlePVEMonsterController with its cameras, anchors, hero and monster prefabs, the UIBattle
	/// screen), takes the parameters BattleController.EnterBattle packs, and runs frame by frame;
	/// the avatars' animation events are fired as the Animator would.
	/// </summary>
	public class BattleTests : GameTestBase
	{
		private readonly IMonster monster;
		private readonly IHero hero;
		private BattlePVEMonsterController battle;
		private RecordingAction succeeded;
		private RecordingAction failed;

		public BattleTests()
		{
			app.Constant["load_from_local"] = false;
			Strings("{\"ui.monster.name.m-1\": \"Slime King\"}");
			app.Variables["isFriendHome"] = false;
			app.Variables["DKingdom"] = new DKingdom { Id_I = "k-1" };
			hero = new IHero
			{
				Id = "hero-1", Job = 1, ActiveSkill = "null", PassiveSkill = "null", CycleSkill = new string[0],
				Fetters = new string[0], Face = new string[0], Equip = new string[0], AttackSpeed = 0.5f,
				BattleProperty = new float[] { 90, 10, 300, 0, 0, 0 }, BattleIncrease = new float[] { 10, 0, 0, 0, 0, 0 },
				BattleIncreaseby10 = new float[6], ExtendProperty = new float[7], ElementProperty = new int[5]
			};
			monster = new IMonster
			{
				Id = "m-1", Type = "monster-1", Idx = 1, Volume = 1, Animation = "attack1", AttackSpeed = 0.5f,
				AttackEffect1 = new[] { "null", "0" }, AttackEffect2 = new[] { "null", "0" }, SkillInterval = new[] { 0 },
				SkillList = new[] { "null" }, NewSkillList = new[] { "null" },
				BattleProperty = new[] { 60, 25, 240, 0, 0, 0 }, ExtendProperty = new float[7]
			};
			app.Config["spec"] = new Dictionary<string, Dictionary<string, object>>
			{
				["IConstant"] = new Dictionary<string, object> { ["constant-57"] = new IConstant { Id = "constant-57", Value = 1.6f } },
				["IHero"] = new Dictionary<string, object> { ["hero-1"] = hero },
				["IHeroStarUp"] = new Dictionary<string, object> { ["star-1-0"] = new IHeroStarUp { Id = "star-1-0", TotalUp = 0.75f, EveryUp = 0.25f } },
				["IMonster"] = new Dictionary<string, object> { ["m-1"] = monster }
			};
			LoadBundles("Global", "Battle", "bk-1", "monster-1", "MA-1");
			RegisterArt();
		}

		[Fact]
		public void HeroesBeatTheMonsterAndTheWinReachesTheFinishEvent()
		{
			EnterBattle(0f);
			BattleHeroController first = battle.teamList[0], second = battle.teamList[1];
			// Level 2, star 1: (90 + 10 per level + 90 x (0.75 - 0.25) star growth) power, 300 x 1.5 HP.
			Assert.Equal(new float[] { 145, 15, 450, 0, 0, 0 }, first.battleProperty);
			Assert.Equal(450, second.curBattle[2]);
			Assert.Equal("NORMAL", first.getCurStateName());
			BattleMonsterController enemy = (BattleMonsterController)battle.enemyList.Single();
			Assert.Equal(new float[] { 60, 25, 240 }, enemy.battleProperty.Take(3));
			Assert.Equal("Slime King", battle.battleUIScript.monstername.text);

			// The ready countdown of the battle screen ends: the fight starts.
			battle.gameObject.SendMessage("startBattle");
			Assert.Equal(1.6f, Time.timeScale);
			Assert.Same(first, enemy.curTargetCtrl);
			Assert.Equal("CHASE", enemy.getCurStateName());

			// The focused hero attacks where it stands; its swing lands 145 - 25 toughness.
			AwaitSwing(first);
			Swing(first);
			Assert.Equal(120, enemy.curBattle[2]);
			Assert.Equal(0.5f, battle.battleUIScript.monsterHp.value);
			Assert.Equal("ATTACK_WAIT", first.getCurStateName());

			// The other hero ran up to the monster's melee spot, and its swing kills.
			AwaitSwing(second);
			Assert.True(Vector2.Distance(second.transform.position, enemy.meleeAttackPosList[0].position) <= 1f);
			// The monster went up to the hero it is focused on, to the spot on its right.
			Assert.True(Vector2.Distance(enemy.transform.position, first.rightMonsterAttackTrans.position) <= 1f);
			Swing(second);

			Assert.Equal(0, enemy.curBattle[2]);
			Assert.Equal("DIE", enemy.getCurStateName());
			Assert.Equal("Victory", first.getCurStateName());
			Assert.Equal("Victory", second.getCurStateName());
			Assert.Equal(3, succeeded.got.Single()["delay"]);
			Assert.Empty(failed.got);
			Assert.False(battle.isStarted);
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void HeroesKilledOneAfterTheOtherLoseTheBattle()
		{
			monster.BattleProperty = new[] { 1000, 25, 240, 0, 0, 0 };
			EnterBattle(0f);
			BattleHeroController first = battle.teamList[0], second = battle.teamList[1];
			battle.startBattle();
			BattleMonsterController enemy = battle.monsterCtrl;

			// The monster reaches its target, waits its attack time and swings: 1000 - 15 kills,
			// and only the 450 health the hero had counts as damage taken.
			AwaitSwing(enemy);
			Swing(enemy);
			Assert.Equal(("DIE", 0f, 450f), (first.getCurStateName(), first.curBattle[2], first.damage));
			Assert.Same(second, battle.curEnemyTarget);
			Assert.Same(second, enemy.curTargetCtrl);
			Assert.Empty(failed.got);

			AwaitSwing(enemy);
			enemy.avatorCtrl.handleAnimationEvent("attack-process");

			Assert.Equal("DIE", second.getCurStateName());
			Assert.Equal(3, failed.got.Single()["delay"]);
			Assert.Empty(succeeded.got);
			Assert.Equal("NORMAL", enemy.getCurStateName());
			Assert.False(battle.isStarted);
			// The dead are shown for two seconds, then their avatars are taken away.
			Assert.NotNull(second.avator);
			RunUntil(() => second.avator == null, 200);
			Assert.Null(first.avator);
		}

		[Fact]
		public void TimeLimitRunningOutLosesTheBattle()
		{
			EnterBattle(1f);
			Assert.Equal("0M 1S", battle.battleUIScript.limitTiming.text);
			battle.startBattle();

			// The limit counts real seconds (50 frames), whatever the battle speed.
			Engine.RunFrames(49);
			Assert.True(battle.isStarted);
			Engine.RunFrames(2);

			Assert.False(battle.isStarted);
			Assert.Equal(3, failed.got.Single()["delay"]);
			Assert.Empty(succeeded.got);
			Assert.Equal("0M 0S", battle.battleUIScript.limitTiming.text);
			Assert.All(battle.teamList, h => Assert.Equal("NORMAL", h.getCurStateName()));
			Assert.Equal("NORMAL", battle.monsterCtrl.getCurStateName());
			Assert.Equal(240, battle.monsterCtrl.curBattle[2]);
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void CriticalHitMultipliesTheDamageAndAHitNeverDoesLessThanOne()
		{
			// Crit chance 1 always crits, for 1.5 times the damage.
			hero.ExtendProperty = new float[] { 1, 1.5f, 0, 0, 0, 0, 0 };
			EnterBattle(0f);
			BattleHeroController first = battle.teamList[0];
			battle.startBattle();
			BattleMonsterController enemy = battle.monsterCtrl;

			AwaitSwing(first);
			Swing(first);
			Assert.Equal(240 - 180, enemy.curBattle[2]);
			Assert.Contains(enemy.avator.GetComponentsInChildren<EffectTitleController>(true), t => t.Prefix == "hong" && t.Title == "180");

			// Toughness raised above the hero's power (as a buff does): the hit still takes 1.
			enemy.fixedBattle[1] += 1000;
			AwaitSwing(first);
			Swing(first);
			Assert.Equal(59, enemy.curBattle[2]);
		}

		/// <summary>
		/// Packs the fight as EnterBattle does (two level-2 heroes against "m-1"), hands its
		/// parameters to the scene as the scene switch does, and runs the scene's first frames.
		/// </summary>
		private void EnterBattle(float limitTime)
		{
			RecordingAction switches = OnApplication<RecordingAction>("Game.SwitchScene");
			List<DHero> team = new List<DHero> { Hero("h-1"), Hero("h-2") };
			BattleController.EnterBattle(BattleEnemyType.BET_MONSTER, BattleType.BT_PVE_SKY, team, new[] { "m-1" }, "bk-1", 0f, false, limitTime, null);
			RunUntil(() => switches.got.Count == 1);
			Assert.Equal("Battle-Monster", switches.got[0]["sceneName"]);

			GameObject scene = BuildScene();
			battle.sceneParam = (Dictionary<string, object>)switches.got[0]["param"];
			app.Variables["current_scene"] = "Battle";
			app.Variables["BattleRoot"] = scene;
			app.Variables["SceneCtrl"] = battle;
			Engine.RunFrames(2);
		}

		private static DHero Hero(string id)
		{
			return new DHero
			{
				Id_I = id, OwnerId_K = "k-1", RefId = "hero-1", Level = 2, Star = 1, QhLevel = 0,
				BattleBuff = new List<double>(new double[6]), ElementBuff = new List<int>(new int[5]),
				ExtendBuff = new List<double>(new double[7])
			};
		}

		/// <summary>Waits until the hero (or monster) stands in its attack and has started the swing.</summary>
		private static void AwaitSwing(RoleController role)
		{
			RunUntil(() => role.getCurStateName() == "ATTACK" && role.avatorCtrl != null && role.baseAnimation.StartsWith("attack"));
		}

		/// <summary>The swing's animation events, as the avatar's Animator sends them.</summary>
		private static void Swing(RoleController role)
		{
			role.avatorCtrl.handleAnimationEvent("attack-process");
			role.avatorCtrl.handleAnimationEvent("attack-over");
		}

		/// <summary>The battle scene object with the inspector fields its controllers read.</summary>
		private GameObject BuildScene()
		{
			GameObject scene = new GameObject("Battle");
			scene.transform.SetParent(appObject.transform, false);
			battle = scene.AddComponent<BattlePVEMonsterController>();
			battle.cameraObject = Child(scene, "Camera", 0, 0);
			battle.cameraObject.AddComponent<Camera>().orthographicSize = 400;
			battle.cameraObject.AddComponent<BattleCameraController>();
			battle.cameraTrans = battle.cameraObject.transform;
			battle.bkCameraObject = Child(scene, "BKCamera", 0, 0);
			battle.bkCameraObject.AddComponent<Camera>();
			battle.bkCameraObject.AddComponent<tk2dCamera>();
			battle.bkCameraObject.AddComponent<BattleCameraController>();
			battle.teamAnchors = new Transform[3];
			for (int job = 0; job < 3; job++)
			{
				GameObject anchor = Child(scene, "team" + (job + 1), -200 - job * 50, 0);
				Child(anchor, "1", 0, 0);
				Child(anchor, "2", -40, -30);
				battle.teamAnchors[job] = anchor.transform;
			}
			battle.startAnchor = Child(scene, "start", -400, 0).transform;
			battle.endAnchor = Child(scene, "end", 400, 0).transform;
			battle.monsterAnchor = Child(scene, "monster", 200, 0).transform;
			foreach (string name in new[] { "roadPoint", "fire", "bubble", "actions", "bk", "chest" })
				Child(scene, name, 0, 0);
			battle.roadPointRoot = scene.transform.Find("roadPoint");
			battle.fireAnchor = scene.transform.Find("fire");
			battle.bubbleAnchor = scene.transform.Find("bubble");
			battle.actionsAnchor = scene.transform.Find("actions");
			battle.bkAnchor = scene.transform.Find("bk");
			battle.chestAnchor = scene.transform.Find("chest");
			battle.blackMask = Child(scene, "blackMask", 0, 0);
			battle.redLight = Child(scene, "redLight", 0, 0);
			battle.bossName = new string[0];
			SkillEffectController flash = Prefabs.Make("flashAppear").AddComponent<SkillEffectController>();
			flash.psList = new List<ParticleSystem>();
			flash.tkList = new List<tk2dSpriteAnimator>();
			battle.flashAppearPrefab = flash.gameObject;
			battle.roleRoot = HeroPrefab();
			battle.enemyRoot = MonsterPrefab();
			succeeded = Action<RecordingAction>(scene, "Game.CombatSuccessed");
			failed = Action<RecordingAction>(scene, "Game.CombatFailed");
			Processor(scene, succeeded, failed);
			return scene;
		}

		/// <summary>The hero prefab (roleRoot): its controller, bar and shadow prefabs, the spots monsters attack it from, and the run and idle-timing actions its states send.</summary>
		private static GameObject HeroPrefab()
		{
			GameObject root = Prefabs.Make("HeroRoot");
			BattleHeroController ctrl = root.AddComponent<BattleHeroController>();
			GameObject hp = Prefabs.Make("hp");
			Prefabs.Child(hp, "ProgressBar").AddComponent<tk2dUIProgressBar>();
			Prefabs.Child(Prefabs.Child(hp, "renwuzhiye"), "tubiao").AddComponent<tk2dSprite>();
			Prefabs.Child(Prefabs.Child(hp, "renwudengji"), "Text").AddComponent<TextMesh>();
			ctrl.hpPrefab = hp;
			ctrl.shadowPrefab = Prefabs.Make("shadow");
			ctrl.leftMonsterAttackTrans = Child(root, "leftAttack", -60, 0).transform;
			ctrl.rightMonsterAttackTrans = Child(root, "rightAttack", 60, 0).transform;
			MoveToAction run = Action<MoveToAction>(root, "Game.RunTo");
			run.speed = 300;
			run.roleObject = root;
			Processor(root, run, Action<TimingAction>(root, "Game.IdleTiming"));
			root.AddComponent<BattleHeroActionListener>();
			return root;
		}

		/// <summary>The monster prefab (enemyRoot): its controller with the spots heroes attack it from.</summary>
		private static GameObject MonsterPrefab()
		{
			GameObject root = Prefabs.Make("MonsterRoot");
			BattleMonsterController ctrl = root.AddComponent<BattleMonsterController>();
			ctrl.meleeAttackPosList = new List<Transform> { Child(root, "melee", -50, 0).transform };
			ctrl.remoteAttackPosList = new List<Transform> { Child(root, "remote", -150, 0).transform };
			ctrl.attackTrans = Child(root, "attack", 0, 0).transform;
			ctrl.shadowPrefab = Prefabs.Make("monsterShadow");
			Processor(root);
			return root;
		}

		/// <summary>The art the fight loads from its bundles: avatars, the head-texture figure, floating numbers, timers and the battle screen.</summary>
		private static void RegisterArt()
		{
			AssetBundle.RegisterAsset("RA", Avatar("RA", "A-MO-1"));
			AssetBundle.RegisterAsset("monster-1", Avatar("monster-1"));
			AssetBundle.RegisterAsset("UIRoleRoot", Prefabs.Make<UIHeroController>("UIRoleRoot").gameObject);
			AssetBundle.RegisterAsset("EffectTitle", Prefabs.Make("EffectTitle").AddComponent<EffectTitleController>().gameObject);
			TimingCallBackAction timer = Prefabs.Make("TimingCallBackAction").AddComponent<TimingCallBackAction>();
			timer.actionType = ActionType.AT_REPEAT;
			AssetBundle.RegisterAsset("TimingCallBackAction", timer.gameObject);

			UIBattleController ui = Prefabs.Make<UIBattleController>("UIBattle");
			ui.warriorSkill = SkillBar(ui.gameObject, "skill-1");
			ui.wizardSkill = SkillBar(ui.gameObject, "skill-2");
			ui.priestSkill = SkillBar(ui.gameObject, "skill-3");
			ui.heroBuffIcons = new Transform[3];
			for (int job = 0; job < 3; job++)
				ui.heroBuffIcons[job] = Icons(Prefabs.Child(ui.gameObject, "buff" + job), 5);
			Icons(ui.monsterDebuff.gameObject, 9);
			AssetBundle.RegisterAsset("UIBattle", ui.gameObject);
		}

		/// <summary>A role avatar with its effect anchors, its part slots and the animated figure.</summary>
		private static GameObject Avatar(string name, params string[] parts)
		{
			GameObject avatar = Prefabs.Make(name);
			RoleAvatorController ctrl = avatar.AddComponent<RoleAvatorController>();
			ctrl.gameObjectParam = new GameObjectCollection();
			foreach (string key in new[] { "ae-3", "ae-5", "ae-7", "ae-8", "ae-9", "ae-11" }.Concat(parts))
				ctrl.gameObjectParam.param.Add(new GameObjectCollectionItem { key = key, obj = Prefabs.Child(avatar, key) });
			foreach (string part in parts)
				ctrl.gameObjectParam.getValue(part).AddComponent<tk2dSprite>();
			Prefabs.Child(avatar, "figure").AddComponent<Animator>();
			return avatar;
		}

		/// <summary>A job's skill bar of the battle screen ("name-job") with its skill-item prefab.</summary>
		private static GameObject SkillBar(GameObject ui, string name)
		{
			UIBattleSkillController bar = Prefabs.Child(ui, name).AddComponent<UIBattleSkillController>();
			bar.skillPoint = Prefabs.Child(bar.gameObject, "skillPoint");
			bar.skillAnchor = Prefabs.Child(bar.gameObject, "skillAnchor").transform;
			bar.progressBar = Prefabs.Child(bar.gameObject, "progressBar");
			bar.progressBar.AddComponent<UISlider>();
			Prefabs.Child(bar.progressBar, "Background").AddComponent<UISprite>();
			Prefabs.Child(bar.progressBar, "Foreground").AddComponent<UISprite>();
			bar.progressBG = Prefabs.Child(bar.gameObject, "progressBG");
			bar.progressBG.AddComponent<UISprite>();
			bar.curSkillNum1 = Number(bar.gameObject, "cur1");
			bar.curSkillNum2 = Number(bar.gameObject, "cur2");
			bar.maxSkillNum1 = Number(bar.gameObject, "max1");
			bar.maxSkillNum2 = Number(bar.gameObject, "max2");
			UIBattleSkillItemController item = Prefabs.Make<UIBattleSkillItemController>("skillItem");
			item.gameObject.AddComponent<UISprite>();
			item.splash.anim = item.splash.gameObject.AddComponent<UISpriteAnimation>();
			bar.skillItem = item.gameObject;
			return bar.gameObject;
		}

		private static UINumerController Number(GameObject parent, string name)
		{
			GameObject go = Prefabs.Child(parent, name);
			go.AddComponent<UISprite>();
			return go.AddComponent<UINumerController>();
		}

		private static Transform Icons(GameObject row, int count)
		{
			for (int i = 1; i <= count; i++)
				Prefabs.Child(row, i.ToString()).AddComponent<UISprite>();
			return row.transform;
		}

		private static GameObject Child(GameObject parent, string name, float x, float y)
		{
			GameObject child = Prefabs.Child(parent, name);
			child.transform.localPosition = new Vector3(x, y, 0);
			return child;
		}

		private static T Action<T>(GameObject owner, string fireKey) where T : AbstractAction
		{
			T action = Prefabs.Child(owner, fireKey).AddComponent<T>();
			action.fireKey = fireKey;
			action.actionType = ActionType.AT_REPEAT;
			return action;
		}

		private static void Processor(GameObject owner, params AbstractAction[] actions)
		{
			ActionProcessor processor = owner.AddComponent<ActionProcessor>();
			processor.actionList = new ActionCollection();
			foreach (AbstractAction action in actions)
				processor.actionList.Param.Add(new ActionCollectionItem { Action = action });
		}
	}
}
