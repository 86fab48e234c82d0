using System.Collections.Generic;
using System.IO;
using System.Text;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Action;
using FennoDex.Util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Buffs on a role, as a battle drives them: a monster set up from its table row (its avatar
	/// built while the camera sees it) takes attachBuff with a row of the buff table, BuffFactory
	/// picks the buff's controller by the row's EffectType, and frames apply, tick and end it.
	/// The caster is a hero set up from its table row with its battle properties.
	/// </summary>
	public class BuffTests : GameTestBase
	{
		/// <summary>The buff table as the game ships it, read through IReaderManager.</summary>
		private const string BuffTable = "IBuff\nnames\ndescriptions\ntypes\n" +
			"id\tduration\tdunrationIncrease\teffectType\tparam1\tparam2\tparam3\tparaInc1\tparaInc2\tparaInc3\tanimEffect\ttextEffect\n" +
			// Power (battle property 1) +50, +10 a level, for 2 s, +0.5 s a level.
			"power\t2\t0.5\t5\t1\t1\t50\t0\t0\t10\tnull,null\tnull,null\n" +
			"power-b\t2\t0\t5\t1\t1\t30\t0\t0\t0\tnull,null\tnull,null\n" +
			// Every second: -10 and a tenth of the caster's power, for 2.5 s.
			"poison\t2.5\t0\t2\t-10\t1\t-0.1\t0\t0\t0\tnull,null\tnull,null\n" +
			"shield\t-1\t0\t8\t100\t0\t0\t0\t0\t0\tnull,null\tnull,null\n" +
			"invincible\t3\t0\t9\t0\t0\t0\t0\t0\t0\tnull,null\tnull,null\n" +
			"stun\t1\t0\t1\t0\t0\t0\t0\t0\t0\tnull,null\tnull,null\n" +
			"silence\t1\t0\t22\t0\t0\t0\t0\t0\t0\tnull,null\tnull,null\n" +
			"odd\t1\t0\t99\t0\t0\t0\t0\t0\t0\tnull,null\tnull,null\n";

		private readonly HeroController hero;

		public BuffTests()
		{
			app.Constant["load_from_local"] = false;
			app.Variables["current_scene"] = "Battle-Monster";
			Dictionary<string, Dictionary<string, object>> spec = new Dictionary<string, Dictionary<string, object>>();
			app.Config["spec"] = spec;
			using (StreamReader sr = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(BuffTable))))
			{
				string group;
				spec["IBuff"] = IReaderManager.Reader(out group, sr);
			}
			spec["IHero"] = new Dictionary<string, object> { { "h1", new IHero { Id = "h1", Job = 1, ActiveSkill = "null" } } };

			// The monster's avatar and the floating numbers, as the bundles ship them.
			LoadBundles("Global", "M-1", "MA-1");
			RoleAvatorController avatar = Prefabs.Make<RoleAvatorController>("M-1");
			avatar.gameObjectParam = new GameObjectCollection();
			for (int i = 3; i <= 13; i++)
				avatar.gameObjectParam.param.Add(new GameObjectCollectionItem { key = "ae-" + i, obj = Prefabs.Child(avatar.gameObject, "ae-" + i) });
			AssetBundle.RegisterAsset("M-1", avatar.gameObject);
			AssetBundle.RegisterAsset("EffectTitle", Prefabs.Make<EffectTitleController>("EffectTitle").gameObject);

			hero = new GameObject("h1").AddComponent<HeroController>();
			hero.index = 1;
			hero.setData(new DHero { RefId = "h1" });
			hero.battleProperty = new float[] { 100, 10, 500, 0, 0, 0 };
			hero.curBattle = (float[])hero.battleProperty.Clone();
		}

		/// <summary>
		/// A monster as a battle places it: its object with the action processor, set from its row,
		/// seen by the camera so its avatar is built, standing in NORMAL.
		/// </summary>
		private MonsterController Monster(int hp)
		{
			IMonster row = new IMonster { Id = "m1", Type = "M-1", Idx = 1, BattleProperty = new[] { 100, 20, hp, 0, 0, 0 }, ExtendProperty = new float[0] };
			GameObject obj = new GameObject("m1");
			obj.AddComponent<ActionProcessor>().actionList = new ActionCollection();
			MonsterController monster = obj.AddComponent<MonsterController>();
			monster.refCameraTrans = new GameObject("Camera").AddComponent<Camera>().transform;
			monster.setData(row);
			monster.pushState("NORMAL");
			RunUntil(() => monster.avatorCtrl != null);
			return monster;
		}

		private static IBuff Buff(string id)
		{
			return FennoDex.Application.FennoDexApplication.getSpecItem<IBuff>(id);
		}

		[Fact]
		public void PropertyBuffRaisesThePropertyWhileItLastsAndRevertsWhenItEnds()
		{
			MonsterController monster = Monster(1000);
			float start = Time.time;

			monster.attachBuff(Buff("power"), 2, hero, true, 1);
			Engine.RunFrames(1);

			// Level 2: 50 + 10 on the base 100.
			Assert.Equal(160f, monster.getBattleProperty(1));
			Assert.IsType<BuffPropertyValueController>(Assert.Single(monster.buffTable));
			Engine.RunFrames(110);
			Assert.Equal(160f, monster.getBattleProperty(1));

			RunUntil(() => monster.buffTable.Count == 0);
			// It lasted the level's 2.5 s, not the row's 2 s.
			Assert.InRange(Time.time - start, 2.48f, 2.56f);
			Assert.Equal(100f, monster.getBattleProperty(1));
			Engine.RunFrames(1);
			Assert.Null(monster.transform.Find("BE-5"));
			Assert.Empty(monster.GetComponentsInChildren<BuffController>(true));
		}

		[Fact]
		public void EachEffectTypeGetsTheControllerTheFactoryNamesForIt()
		{
			MonsterController monster = Monster(1000);

			foreach (string id in new[] { "power", "poison", "shield", "invincible", "stun", "silence", "odd" })
				monster.attachBuff(Buff(id), 1, hero, true, 1);

			Assert.Collection(monster.buffTable,
				b => Assert.IsType<BuffPropertyValueController>(b),
				b => Assert.IsType<BuffHpValueController>(b),
				b => Assert.IsType<BuffSumDamageShieldController>(b),
				b => Assert.IsType<BuffInvincibleController>(b),
				b => Assert.IsType<BuffDizzinessController>(b),
				b => Assert.IsType<BuffSilenceController>(b),
				// A type the factory does not know gets the plain buff.
				b => Assert.IsType<BuffController>(b));
			Assert.Equal("BE-99", monster.buffTable[6].gameObject.name);
			Assert.Same(monster.transform, monster.buffTable[6].transform.parent);

			// An inactive buff is made and runs, but the role does not hold it.
			monster.attachBuff(Buff("power-b"), 1, hero, false, 1);
			Engine.RunFrames(1);
			Assert.Equal(7, monster.buffTable.Count);
			Assert.Equal(180f, monster.getBattleProperty(1));
		}

		[Fact]
		public void SameBuffTwiceIsHeldOnceAndRenewedWhileOtherRowsStack()
		{
			MonsterController monster = Monster(1000);
			monster.attachBuff(Buff("power"), 1, hero, true, 1);
			Engine.RunFrames(50);
			BuffController first = monster.buffTable[0];

			monster.attachBuff(Buff("power"), 1, hero, true, 1);
			monster.attachBuff(Buff("power-b"), 1, hero, true, 1);
			Engine.RunFrames(1);

			// The first "power" ended and the second took its place; "power-b" adds on.
			Assert.Equal(2, monster.buffTable.Count);
			Assert.DoesNotContain(first, monster.buffTable);
			Assert.Equal(180f, monster.getBattleProperty(1));
			Assert.Equal(2, monster.GetComponentsInChildren<BuffPropertyValueController>(true).Length);

			// 2.2 s after the first attach, past its end: the renewed one still holds.
			Engine.RunFrames(60);
			Assert.Equal(180f, monster.getBattleProperty(1));
			RunUntil(() => monster.buffTable.Count == 0);
			Assert.Equal(100f, monster.getBattleProperty(1));
		}

		[Fact]
		public void DamageOverTimeHitsEachTickFromTheCastersPowerUntilItEnds()
		{
			MonsterController monster = Monster(1000);
			List<RoleController> hitters = new List<RoleController>();
			monster.beAttackedEvent += (who, hiter) => hitters.Add(hiter);

			monster.attachBuff(Buff("poison"), 1, hero, true, 1);
			Engine.RunFrames(45);
			Assert.Equal(1000f, monster.curBattle[2]);

			// A tick a second: -10 and a tenth of the hero's power 100.
			Engine.RunFrames(10);
			Assert.Equal(980f, monster.curBattle[2]);
			Assert.Equal(new RoleController[] { hero }, hitters);
			Assert.False(monster.isBuff);

			RunUntil(() => monster.buffTable.Count == 0);
			Engine.RunFrames(100);
			Assert.Equal(960f, monster.curBattle[2]);
			Assert.Equal(40f, monster.damage);
			Assert.Equal("NORMAL", monster.getCurStateName());
		}

		[Fact]
		public void AHitPastTheHealthLeftCountsOnlyThatHealthAndLandsWhileTheAvatarIsUnloaded()
		{
			MonsterController monster = Monster(100);
			// No camera sees it any more: its avatar is released.
			monster.refCameraTrans = null;
			Engine.RunFrames(1);
			Assert.Null(monster.avatorCtrl);

			monster.beHit(hero, -30, false, AttackType.NORMAL_ATTACK);
			monster.beHit(hero, -150, false, AttackType.NORMAL_ATTACK);
			Assert.Equal((0f, 100f), (monster.curBattle[2], monster.damage));
		}

		[Fact]
		public void ShieldAbsorbsUntilUsedUpAndInvincibleTakesNoDamageButHealing()
		{
			MonsterController monster = Monster(1000);
			monster.attachBuff(Buff("shield"), 1, hero, true, 1);
			Engine.RunFrames(1);

			monster.beHit(hero, -60, false, AttackType.NORMAL_ATTACK);
			Assert.Equal(1000f, monster.curBattle[2]);
			// The shield holds 100: of a further 70, the 30 past it gets through and it ends.
			monster.beHit(hero, -70, false, AttackType.NORMAL_ATTACK);
			Assert.Equal(970f, monster.curBattle[2]);
			Assert.Empty(monster.buffTable);

			monster.attachBuff(Buff("invincible"), 1, hero, true, 1);
			Engine.RunFrames(1);
			monster.beHit(hero, -100, false, AttackType.SKILL_ATTACK);
			Assert.Equal(970f, monster.curBattle[2]);
			monster.beHit(hero, 20, false, AttackType.SKILL_ATTACK);
			Assert.Equal(990f, monster.curBattle[2]);

			RunUntil(() => monster.buffTable.Count == 0);
			monster.beHit(hero, -100, false, AttackType.NORMAL_ATTACK);
			Assert.Equal(890f, monster.curBattle[2]);
		}

		[Fact]
		public void StunHoldsTheRoleInDizzinessAndSilenceStopsItsSkillUntilTheyEnd()
		{
			MonsterController monster = Monster(1000);
			monster.attachBuff(Buff("stun"), 1, hero, true, 1);
			monster.attachBuff(Buff("silence"), 1, hero, true, 1);
			Engine.RunFrames(1);

			Assert.Equal("DIZZINESS", monster.getCurStateName());
			Assert.True(monster.isScilence);
			Assert.False(monster.fireSkillPrepare(0));
			Assert.False(monster.skillWait);

			RunUntil(() => monster.buffTable.Count == 0);
			Assert.Equal("NORMAL", monster.getCurStateName());
			Assert.False(monster.isScilence);
			monster.fireSkillPrepare(0);
			Assert.True(monster.skillWait);
		}

		[Fact]
		public void DeathEndsEveryBuffTheRoleHolds()
		{
			MonsterController monster = Monster(30);
			bool killed = false;
			monster.beKilledEvent += () => killed = true;
			monster.attachBuff(Buff("power"), 1, hero, true, 1);
			monster.attachBuff(Buff("stun"), 1, hero, true, 1);
			monster.attachBuff(Buff("poison"), 1, hero, true, 1);
			Engine.RunFrames(1);
			Assert.Equal("DIZZINESS", monster.getCurStateName());

			// The second tick of the poison (2 x -20) kills it.
			RunUntil(() => killed, 200);

			Assert.Equal(0f, monster.curBattle[2]);
			Assert.Equal("DIE", monster.getCurStateName());
			Assert.Empty(monster.buffTable);
			Assert.Equal(100f, monster.getBattleProperty(1));
			Engine.RunFrames(1);
			Assert.Empty(monster.GetComponentsInChildren<BuffController>(true));
		}

		[Fact]
		public void ABuffEndingAfterAnotherLeavesTheOthersHeld()
		{
			MonsterController monster = Monster(1000);
			monster.attachBuff(Buff("silence"), 1, hero, true, 1);
			monster.attachBuff(Buff("invincible"), 1, hero, true, 1);
			Engine.RunFrames(1);
			RunUntil(() => !monster.isScilence);

			// A buff attached after the silence ended, and ending before the invincibility.
			monster.attachBuff(Buff("stun"), 1, hero, true, 1);
			Engine.RunFrames(1);
			RunUntil(() => monster.getCurStateName() == "NORMAL");
			Engine.RunFrames(5);

			BuffController held = Assert.Single(monster.buffTable);
			Assert.IsType<BuffInvincibleController>(held);
			monster.beHit(hero, -100, false, AttackType.NORMAL_ATTACK);
			Assert.Equal(1000f, monster.curBattle[2]);
		}
	}
}
