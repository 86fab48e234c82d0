using System.Collections.Generic;
using System.Reflection;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Action;
using FennoDex.Cache;
using FennoDex.Event;
using FennoDex.Util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The battle's skills: a click on a hero's skill button casts the skill (FireSkillDelegate),
	/// auto battle (AutoBattleDelegate, autoFireSkill), and the skill effects, splash and board.
	/// The battle is a story battle (BattlePVEMonsterController) with one warrior and one monster,
	/// built as the scene data holds it; the skill animation's events are fired as the Animator would.
	/// </summary>
	public class SkillTests : GameTestBase
	{
		private BattlePVEMonsterController battle;
		private UIBattleSkillController warriorBar;

		public SkillTests()
		{
			ResetTutorial();
			app.Variables["DKingdom"] = new DKingdom { Id_I = "k1" };
			app.Variables["DPlayerProfile"] = new DPlayerProfile();
			app.Variables["isFriendHome"] = false;
			app.Variables["current_scene"] = "Battle-Monster";
			Strings("{\"ui.monster.name.monster-1\": \"Slime\"}");
			Table(new IConstant { Id = "constant-57", Value = 1.6f });
			Table(new IHeroStarUp { Id = "star-1-0" });
			Table(new IHero {
				Id = "hero-1", Job = 1, Star = 1, ActiveSkill = "skill-1", AttackSpeed = 1f,
				Fetters = new string[0], CycleSkill = new string[0], Face = new string[0], Equip = new string[0],
				BattleProperty = new float[] { 100, 10, 1000, 100, 0, 0 }, BattleIncrease = new float[6],
				BattleIncreaseby10 = new float[6], ExtendProperty = new float[7], ElementProperty = new int[5],
			});
			// The warrior's skill: 3 bubbles, a 0.5 s cooldown, 200 damage to the monster the team attacks.
			Table(new ISkill {
				Id = "skill-1", Icon = "skill-icon", IsActive = 1, Target = 2, AffectType = 1, AffectValue = -200,
				ExpendBubble = 3, Cd = 0.5f, Animation = "skill", Sound1 = "null", Sound2 = "null",
				AnimEffect = new[] { "se-cast", "ae-3", "se-hit", "ae-3" }, BuffList = new[] { "null" },
			});
			Table(new IMonster {
				Id = "monster-1", Type = "monster-1", Idx = 1, SkillList = new[] { "null" }, NewSkillList = new[] { "null" },
				SkillInterval = new[] { 0 }, BattleProperty = new[] { 50, 5, 1000, 0, 0, 0 }, ExtendProperty = new float[15],
			});
			Table(new INewb { Id = "newb-1", Idx = 1, Scene = "Battle-Monster", CameraAnchor = "null" });
			LoadBundles("Global", "Battle", "bk-1", "monster-1", "MA-1", "se-cast", "se-hit");
		}

		public override void Dispose()
		{
			ResetTutorial();
			base.Dispose();
		}

		/// <summary>The tutorial state machine is a plain singleton: a fresh one for each test.</summary>
		private static void ResetTutorial()
		{
			typeof(NewbFSM).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}

		/// <summary>Puts a config table in Config["spec"] under its short type name.</summary>
		private void Table<T>(T row)
		{
			if (!app.Config.ContainsKey("spec"))
				app.Config["spec"] = new Dictionary<string, Dictionary<string, object>>();
			((Dictionary<string, Dictionary<string, object>>)app.Config["spec"])[typeof(T).Name] =
				new Dictionary<string, object> { { (string)typeof(T).GetProperty("Id").GetValue(row), row } };
		}

		/// <summary>A component on the object at path under parent ("a/b"), made as needed.</summary>
		private static T Part<T>(GameObject parent, string path) where T : Component
		{
			foreach (string name in path.Split('/'))
			{
				Transform t = parent.transform.FindChild(name);
				parent = t != null ? t.gameObject : Prefabs.Child(parent, name);
			}
			return parent.AddComponent<T>();
		}

		/// <summary>Children named "1" to "n", as the numbered anchors and icon rows are.</summary>
		private static Transform Numbered(GameObject parent, string name, int n)
		{
			GameObject go = Prefabs.Child(parent, name);
			for (int i = 1; i <= n; i++)
				Prefabs.Child(go, i.ToString());
			return go.transform;
		}

		/// <summary>An effect prefab: SkillEffectController with its particles and 2D animations.</summary>
		private static SkillEffectController Effect(string name, float lifeTime)
		{
			SkillEffectController effect = Prefabs.Make(name).AddComponent<SkillEffectController>();
			effect.lifeTime = lifeTime;
			effect.psList = new List<ParticleSystem> { Part<ParticleSystem>(effect.gameObject, "ps") };
			effect.tkList = new List<tk2dSpriteAnimator> { Part<tk2dSpriteAnimator>(effect.gameObject, "tk") };
			Part<Animator>(effect.gameObject, "anim");
			return effect;
		}

		/// <summary>A role avatar: its anchors ("ae-"), parts ("A-") and the animated body.</summary>
		private static GameObject Avatar(string name, bool withParts)
		{
			RoleAvatorController avatar = Prefabs.Make(name).AddComponent<RoleAvatorController>();
			avatar.gameObjectParam = new GameObjectCollection();
			foreach (string key in withParts ? new[] { "ae-3", "ae-7", "ae-8", "A-MO-1" } : new[] { "ae-3", "ae-5" })
			{
				GameObject slot = key.StartsWith("A-") ? Part<tk2dSprite>(avatar.gameObject, key).gameObject : Prefabs.Child(avatar.gameObject, key);
				avatar.gameObjectParam.param.Add(new GameObjectCollectionItem { key = key, obj = slot });
			}
			Part<Animator>(avatar.gameObject, "body");
			return avatar.gameObject;
		}

		private static void Processor(GameObject go)
		{
			go.AddComponent<ActionProcessor>().actionList = new ActionCollection();
		}

		/// <summary>
		/// The story battle scene as its data holds it: the bundles' prefabs it loads (the battle
		/// screen with its skill bars and button, the avatars, the effects, the timer action), the
		/// battle controller with its cameras, anchors, hero and monster prefabs, and the scene
		/// parameters of a one-hero, one-monster fight; its frames run until both stand with their
		/// avatars.
		/// </summary>
		private void BuildBattle()
		{
			UIBattleController ui = Prefabs.Make<UIBattleController>("UIBattle");
			ui.heroBuffIcons = new[] { Numbered(ui.gameObject, "buff1", 5), Numbered(ui.gameObject, "buff2", 5), Numbered(ui.gameObject, "buff3", 5) };
			ui.monsterDebuff = Numbered(ui.gameObject, "debuff", 9);
			AutoBattleDelegate auto = ui.autoButton.gameObject.AddComponent<AutoBattleDelegate>();
			auto.labelOpen = ui.labelOpen;
			auto.labelClose = ui.labelClose;
			auto.spriteIcon = ui.autoSprite;

			// The skill button: the item's widgets, its sprite, button and click handler.
			UIBattleSkillItemController item = Prefabs.Make<UIBattleSkillItemController>("skillItem");
			item.gameObject.AddComponent<UISprite>().SetDimensions(100, 100);
			item.gameObject.AddComponent<UIButton>();
			item.gameObject.AddComponent<FireSkillDelegate>();
			item.splash.anim = item.splash.gameObject.AddComponent<UISpriteAnimation>();
			string[] bars = { "warriorSkill", "wizardSkill", "priestSkill" };
			for (int job = 1; job <= 3; job++)
			{
				// A job's skill bar, named after the job it shows ("warriorSkill-1").
				UIBattleSkillController bar = Prefabs.Make<UIBattleSkillController>(bars[job - 1] + "-" + job);
				Object.DestroyImmediate((GameObject)typeof(UIBattleController).GetField(bars[job - 1]).GetValue(ui));
				typeof(UIBattleController).GetField(bars[job - 1]).SetValue(ui, bar.gameObject);
				bar.transform.SetParent(ui.transform, false);
				bar.skillItem = item.gameObject;
				bar.progressBar.AddComponent<UISlider>();
				Part<UISprite>(bar.progressBar, "Background");
				Part<UISprite>(bar.progressBar, "Foreground");
				bar.progressBG.AddComponent<UISprite>();
			}
			// Digits show on a sprite of their own.
			foreach (GameObject prefab in new[] { ui.gameObject, item.gameObject })
				foreach (UINumerController digit in prefab.GetComponentsInChildren<UINumerController>(true))
					digit.gameObject.AddComponent<UISprite>();
			AssetBundle.RegisterAsset("UIBattle", ui.gameObject);

			AssetBundle.RegisterAsset("RA", Avatar("RA", true));
			AssetBundle.RegisterAsset("monster-1", Avatar("monster-1", false));
			AssetBundle.RegisterAsset("UIRoleRoot", Prefabs.Make<UIHeroController>("UIRoleRoot").gameObject);
			AssetBundle.RegisterAsset("EffectTitle", Prefabs.Make<EffectTitleController>("EffectTitle").gameObject);
			AssetBundle.RegisterAsset("TimingCallBackAction", Prefabs.Make<TimingCallBackAction>("TimingCallBackAction").gameObject);
			AssetBundle.RegisterAsset("se-cast", Effect("se-cast", 1f).gameObject);
			AssetBundle.RegisterAsset("se-hit", Effect("se-hit", 1f).gameObject);

			// The hero: its HP bar, skill-ready halo and shadow prefabs.
			GameObject heroPrefab = Prefabs.Make("roleRoot");
			Processor(heroPrefab);
			BattleHeroController heroCtrl = heroPrefab.AddComponent<BattleHeroController>();
			heroCtrl.hpPrefab = Prefabs.Make("hp");
			Part<tk2dUIProgressBar>(heroCtrl.hpPrefab, "ProgressBar");
			Part<tk2dSprite>(heroCtrl.hpPrefab, "renwuzhiye/tubiao");
			Part<TextMesh>(heroCtrl.hpPrefab, "renwudengji/Text");
			heroCtrl.roleEffects = Prefabs.Make("roleEffects");
			Part<tk2dSprite>(heroCtrl.roleEffects, "xiaoguo1/guang1");
			Part<ParticleSystem>(heroCtrl.roleEffects, "xiaoguo1/lizi1");
			heroCtrl.shadowPrefab = Prefabs.Make("shadow");

			GameObject monsterPrefab = Prefabs.Make("enemyRoot");
			Processor(monsterPrefab);
			BattleMonsterController monsterCtrl = monsterPrefab.AddComponent<BattleMonsterController>();
			monsterCtrl.shadowPrefab = Prefabs.Make("monsterShadow");
			monsterCtrl.attackTrans = Prefabs.Child(monsterPrefab, "attackTrans").transform;

			GameObject scene = new GameObject("Battle-Monster");
			scene.transform.SetParent(appObject.transform, false);
			app.Variables["BattleRoot"] = scene;
			Processor(scene);
			battle = scene.AddComponent<BattlePVEMonsterController>();
			foreach (string cam in new[] { "cameraObject", "bkCameraObject" })
			{
				// A wide view: the monster far to the right is in it.
				Part<Camera>(scene, cam).orthographicSize = 1000;
				Part<tk2dCamera>(scene, cam);
				typeof(BattlePVEMonsterController).GetField(cam).SetValue(battle, Part<BattleCameraController>(scene, cam).gameObject);
			}
			battle.cameraTrans = battle.cameraObject.transform;
			battle.roleRoot = heroPrefab;
			battle.enemyRoot = monsterPrefab;
			battle.teamAnchors = new[] { Numbered(scene, "job1", 1), Numbered(scene, "job2", 1), Numbered(scene, "job3", 1) };
			battle.skillLight = Effect("skillLight", 0f).gameObject;
			battle.flashAppearPrefab = Effect("flashAppear", 0f).gameObject;
			foreach (string anchor in new[] { "blackMask", "redLight" })
				typeof(BattlePVEMonsterController).GetField(anchor).SetValue(battle, Prefabs.Child(scene, anchor));
			foreach (string anchor in new[] { "bubbleAnchor", "actionsAnchor", "bkAnchor", "startAnchor", "monsterAnchor", "roadPointRoot" })
				typeof(BattlePVEMonsterController).GetField(anchor).SetValue(battle, Prefabs.Child(scene, anchor).transform);
			// The monster enters far to the right, so it is still on its way during the tests.
			battle.monsterAnchor.localPosition = new Vector3(3000, 0, 0);

			DHero dHero = new DHero {
				Id_I = "h1", RefId = "hero-1", OwnerId_K = "k1", Level = 1, Star = 1, ActiveSkillLv = 1,
				BattleBuff = new List<double>(new double[6]), ElementBuff = new List<int>(new int[5]), ExtendBuff = new List<double>(new double[7]),
			};
			battle.sceneParam = new Dictionary<string, object>
			{
				{ "BattleEnemyType", BattleEnemyType.BET_MONSTER }, { "BattleType", BattleType.BT_PVE_SKY },
				{ "BattleTeam", new List<DHero> { dHero } }, { "BattleEnemy", new[] { "monster-1" } },
				{ "BattleBK", "bk-1" }, { "BattleBubbleOdds", 0f }, { "BattleIsAuto", false }, { "BattleLimitTime", 0f },
			};
			RunUntil(() => battle.teamList != null && battle.teamList.Count > 0 && Hero.Loaded && Monster.Loaded, 20);
			warriorBar = battle.battleUIScript.skillRoot[1];
		}

		private BattleHeroController Hero => battle.teamTable[1][0];
		private BattleMonsterController Monster => (BattleMonsterController)battle.enemyList[0];
		private UIBattleSkillItemController SkillButton => Hero.skillItemCtrl;

		/// <summary>The skill animation's event, as the Animator sends it to the avatar.</summary>
		private void Animate(string step)
		{
			Hero.avatorCtrl.handleAnimationEvent("skill-" + step);
		}

		[Fact]
		public void ClickOnSkillButtonCastsTheSkillHitsTheMonsterAndStartsTheCooldown()
		{
			BuildBattle();
			// The scene's ready step starts the fight; the warrior holds three bubbles.
			battle.startBattle();
			battle.insertBubble(1, 3);
			Assert.True(SkillButton.halo.activeSelf);

			SkillButton.gameObject.SendMessage("OnClick");

			Assert.Equal("SKILL", Hero.getCurStateName());
			Assert.True(battle.isPause);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(SkillButton.isCD);
			Assert.Equal(0, warriorBar.curSKillPt);
			Assert.False(SkillButton.halo.activeSelf);
			Assert.True(SkillButton.splash.gameObject.activeSelf);
			// The hero's own avatar anchor, where the cast effect shows.
			Transform anchor = Hero.avatorCtrl.getComponent("ae-3").transform;
			Assert.Same(Hero.avator.transform, anchor.parent);
			Assert.Null(anchor.FindChild("skillPrepare"));

			Animate("effect");
			Assert.NotNull(anchor.FindChild("se-cast"));
			Animate("process");
			Assert.Equal(800f, Monster.curBattle[2]);
			Assert.Equal(0.8f, battle.battleUIScript.monsterHp.value, 3);
			Assert.NotNull(Monster.avatorCtrl.getComponent("ae-3").transform.FindChild("se-hit"));
			Animate("over");

			Assert.Equal("NORMAL", Hero.getCurStateName());
			Assert.False(battle.isPause);
			Assert.Equal(BattleController.battleTimeScale, Time.timeScale);
			Engine.RunFrames(5);
			Assert.True(SkillButton.isCD);
			Assert.InRange(Hero.cdValue, 0.1f, 0.9f);
			Assert.Equal(Hero.cdValue, SkillButton.bar.value);
		}

		[Fact]
		public void SkillIsNotFiredBeforeTheFightWhileCoolingDownOrWithoutBubbles()
		{
			BuildBattle();
			battle.insertBubble(1, 3);
			SkillButton.gameObject.SendMessage("OnClick");
			Assert.Equal("NORMAL", Hero.getCurStateName());
			Assert.False(SkillButton.isCD);

			battle.startBattle();
			SkillButton.gameObject.SendMessage("OnClick");
			Animate("over");
			Assert.True(SkillButton.isCD);
			// Two bubbles more while cooling down: the click is refused and spends none.
			battle.insertBubble(1, 2);
			SkillButton.gameObject.SendMessage("OnClick");
			Assert.Equal("NORMAL", Hero.getCurStateName());
			Assert.Equal(2, warriorBar.curSKillPt);

			// Cooled down, fewer bubbles than the cost still cast, spending all there are.
			RunUntil(() => !SkillButton.isCD);
			SkillButton.gameObject.SendMessage("OnClick");
			Assert.Equal("SKILL", Hero.getCurStateName());
			Assert.Equal(0, warriorBar.curSKillPt);
			Animate("over");

			// Without bubbles the cast is refused and the button does not cool down.
			RunUntil(() => !SkillButton.isCD);
			SkillButton.gameObject.SendMessage("OnClick");
			Assert.NotEqual("SKILL", Hero.getCurStateName());
			Assert.False(SkillButton.isCD);
		}

		[Fact]
		public void AutoButtonTogglesAutoBattleAndTheWaitingHeroFiresItsSkillByItself()
		{
			BuildBattle();
			battle.startBattle();
			battle.insertBubble(1, 3);
			UIBattleController ui = battle.battleUIScript;

			ui.autoButton.gameObject.SendMessage("OnClick");
			Assert.True(battle.isAuto);
			Assert.True(ui.labelOpen.activeSelf && ui.autoSprite.activeSelf && !ui.labelClose.activeSelf);
			Assert.Equal("yes", app.Variables["IsAutoBattle"]);

			// The hero appears and attacks; after its blow it waits, and the battle casts its skill.
			RunUntil(() => Hero.getCurStateName() == "ATTACK");
			Hero.avatorCtrl.handleAnimationEvent("attack-process");
			Hero.avatorCtrl.handleAnimationEvent("attack-over");
			Assert.Equal("ATTACK_WAIT", Hero.getCurStateName());
			Engine.RunFrames(1);
			Assert.Equal("SKILL", Hero.getCurStateName());
			Assert.True(SkillButton.isCD);
			Assert.Equal(0, warriorBar.curSKillPt);

			ui.autoButton.gameObject.SendMessage("OnClick");
			Assert.False(battle.isAuto);
			Assert.True(ui.labelClose.activeSelf && !ui.labelOpen.activeSelf && !ui.autoSprite.activeSelf);
			Assert.Equal("no", app.Variables["IsAutoBattle"]);

			// While the tutorial runs the button is refused with an error.
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			NewbFSM.instance.init(new[] { "newb-1" }, null);
			NewbFSM.instance.startNewb();
			ui.autoButton.gameObject.SendMessage("OnClick");
			Assert.False(battle.isAuto);
			Assert.Equal("ui.confirm.error.you are in newb", Assert.Single(errors.got)["message"]);
			Assert.Equal("no", app.Variables["IsAutoBattle"]);
		}

		[Fact]
		public void EffectPlaysPausesResumesAndIsPutAwayAfterItsLifeTime()
		{
			GameObject avatar = Object.Instantiate(Avatar("RA", false));
			SkillEffectController prefab = Effect("se-cast", 0.5f);
			AssetBundle.RegisterAsset("se-cast", prefab.gameObject);
			SkillEffectController cached = Object.Instantiate(prefab, avatar.transform);
			cached.cacheCtrl = avatar.GetComponent<RoleAvatorController>();
			SkillEffectController plain = Object.Instantiate(prefab);
			SkillEffectController lasting = Object.Instantiate(Effect("se-keep", 0f));
			GameObject pooled = CacheManager.loadGameObject("Global", "se-cast");
			Engine.RunFrames(1);

			// Each copy plays, pauses and resumes its own particles and animations.
			Animator anim = cached.GetComponentInChildren<Animator>();
			cached.play();
			Assert.Same(cached.transform, cached.psList[0].transform.parent);
			Assert.True(cached.psList[0].isPlaying && cached.tkList[0].Playing);
			cached.pause();
			Assert.True(cached.tkList[0].Paused);
			Assert.Equal(AnimatorUpdateMode.Normal, anim.updateMode);
			cached.resume();
			Assert.False(cached.tkList[0].Paused);
			Assert.Equal(AnimatorUpdateMode.UnscaledTime, anim.updateMode);

			// Life time counts unscaled seconds, so it runs out while the battle is paused: the
			// avatar's effect is kept hidden on the avatar, the pooled one goes back to the pool,
			// the plain one is destroyed, and one without a life time stays.
			Time.timeScale = 0f;
			Engine.RunFrames(20);
			Assert.True(cached.gameObject.activeSelf);
			Engine.RunFrames(10);
			Assert.False(cached.gameObject.activeSelf);
			Assert.Same(avatar.transform, cached.transform.parent);
			Assert.Same(CacheManager.CacheAnchor, pooled.transform.parent);
			Assert.Same(pooled, CacheManager.loadGameObject("Global", "se-cast"));
			Assert.True(plain == null);
			Assert.True(lasting.gameObject.activeSelf);
		}

		[Fact]
		public void SplashHidesWhenItsAnimationEndsAndBoardEndsWithItsParentOnAnyAnimationEvent()
		{
			// The splash: a sprite animation of two frames, played once.
			GameObject splash = new GameObject("splash");
			UIAtlas atlas = new GameObject("atlas").AddComponent<UIAtlas>();
			atlas.spriteList = new List<UISpriteData> { new UISpriteData { name = "splash1" }, new UISpriteData { name = "splash2" } };
			splash.AddComponent<UISprite>().atlas = atlas;
			UISpriteAnimation anim = splash.AddComponent<UISpriteAnimation>();
			anim.namePrefix = "splash";
			anim.loop = false;
			anim.framesPerSecond = 10;
			splash.AddComponent<SkillSplashController>().anim = anim;
			// The board under its effect's object, and two effect cameras drawing into textures.
			GameObject parent = new GameObject("board");
			SkillBoardController board = Part<SkillBoardController>(parent, "skillBoard");
			board.animator = board.gameObject.AddComponent<tk2dSpriteAnimator>();
			board.mat = new Material();
			Part<Camera>(parent, "cam1").targetTexture = new RenderTexture(8, 8, 0);
			Part<Camera>(parent, "cam2").targetTexture = new RenderTexture(8, 8, 0);
			EffectCameraController first = Part<EffectCameraController>(parent, "cam1");
			EffectCameraController second = Part<EffectCameraController>(parent, "cam2");

			Engine.RunFrames(3);
			// The splash shows while its animation plays, then hides, rewound for its next showing.
			Assert.True(splash.activeSelf);
			RunUntil(() => !splash.activeSelf, 50);
			Assert.True(anim.isPlaying);

			// The board plays at once, keeps the first camera's picture and ends on any event.
			Assert.True(board.animator.Playing);
			board.EffectCamera = first;
			board.EffectCamera = second;
			Assert.Same(first, board.EffectCamera);
			Assert.Same(first.renderTex, board.mat.mainTexture);
			board.handleAnimationEvent("whatever");
			Engine.RunFrames(1);
			Assert.True(parent == null);
		}
	}
}
