using System;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Log;
using FennoDex.Resource;
using FennoDex.Util;
using com.model.bean.game.spec;

/// <summary>
/// The hero's active skill, fired by the player or by auto mode with param "consumeSkillPoint" (the
/// bubbles it spent). The battle pauses while the hero plays the skill's animation alone
/// (onStartSkill, undone by onEndSkill when the state ends); the animation's events drive it:
/// "effect" shows the cast effect, "process" hits the targets, "continued" gives them the skill's
/// buffs and "over" pops the state, so what the hero was doing goes on.
/// </summary>
public class BattleHeroSkillState : HeroState
{
	protected BattleHeroController hero;
	protected ISkill skillSpec;

	// Set while the skill is being cast, so onExit ends it exactly once.
	private bool casting;

	public BattleHeroSkillState()
	{
		name = "SKILL";
	}

	public override void onEnter()
	{
		hero = fsm.ctrl as BattleHeroController;
		// A move or run still going stops here.
		hero.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		skillSpec = chooseSkill();
		// With no skill to cast, run pops the state once it is on the stack.
		if (skillSpec == null)
		{
			return;
		}
		casting = true;
		beginCast();
		hero.setBaseAnimation(skillSpec.Animation, 1f);
	}

	public override void run()
	{
		if (skillSpec == null)
		{
			hero.popState(name);
		}
	}

	public override void onExit()
	{
		if (casting)
		{
			casting = false;
			endCast();
		}
	}

	/// <summary>
	/// Events are named "clip-step", e.g. "skill-process"; only the step is read.
	/// </summary>
	public override void handleAnimationEvent(string eve)
	{
		if (!casting)
		{
			return;
		}
		string step = eve.Substring(eve.IndexOf('-') + 1);
		if (step.Equals("effect"))
		{
			showCastEffect();
		}
		else if (step.Equals("process"))
		{
			hitTargets();
		}
		else if (step.Equals("continued"))
		{
			giveBuffs();
		}
		else if (step.Equals("over"))
		{
			hero.popState(name);
		}
	}

	/// <summary>
	/// The skill cast: the hero's active skill.
	/// </summary>
	protected virtual ISkill chooseSkill()
	{
		return hero.ActiveSkillSpec;
	}

	/// <summary>
	/// The level of the skill cast: the hero's active skill level, 1 without hero data.
	/// </summary>
	protected virtual int skillLevel()
	{
		return hero.data == null ? 1 : hero.data.ActiveSkillLv;
	}

	protected virtual void beginCast()
	{
		hero.onStartSkill();
	}

	protected virtual void endCast()
	{
		hero.onEndSkill();
	}

	/// <summary>
	/// AnimEffect layout: [0] cast effect, [1] caster node, [2] hit effect, [3] target node; "null"
	/// means none. The bundle and prefab share the effect name.
	/// </summary>
	private void showCastEffect()
	{
		string effectName = skillSpec.AnimEffect[0];
		if (effectName.Equals("null"))
		{
			return;
		}
		GameObject go = loadEffect(effectName);
		if (go == null)
		{
			return;
		}
		string node = skillSpec.AnimEffect[1];
		if (!node.Equals("null"))
		{
			LuaUtil.initGameObject(go, hero.avatorCtrl.getComponent(node).transform, effectName);
		}
		if (skillSpec.Sound1 != String.Empty && skillSpec.Sound1 != "null")
		{
			AudioManager.instance.playSound(skillSpec.Sound1, hero.avator, false, 1.0f);
		}
		// The cast effect faces the way the caster faces.
		go.GetComponent<SkillEffectController>().play(hero.isRight);
	}

	/// <summary>
	/// Each target takes skillHurtFormula (negative hurts, positive heals); a target still alive
	/// afterwards shows the hit effect.
	/// </summary>
	private void hitTargets()
	{
		string hitEffectName = skillSpec.AnimEffect[2];
		string hitNode = skillSpec.AnimEffect[3];
		foreach (RoleController target in getTargets())
		{
			float hurt = hero.skillHurtFormula(skillSpec, target, 1f);
			// The number shows at the skill's anchor rather than the attacker's.
			target.isSkills = true;
			target.beHit(hero, hurt, false, AttackType.SKILL_ATTACK);

			if (hitEffectName.Equals("null") || target.curBattle[2] <= 0 || target.getCurStateName().Equals("DIE"))
			{
				continue;
			}
			GameObject go = loadEffect(hitEffectName);
			if (go == null)
			{
				continue;
			}
			if (!hitNode.Equals("null"))
			{
				LuaUtil.initGameObject(go, target.avatorCtrl.getComponent(hitNode).transform, hitEffectName);
			}
			if (skillSpec.Sound2 != String.Empty && skillSpec.Sound2 != "null")
			{
				AudioManager.instance.playSound(skillSpec.Sound2, hero.avator, false, 1.0f);
			}
			go.GetComponent<SkillEffectController>().play(false);
		}
	}

	/// <summary>
	/// The skill's buffs go, at the skill's level and with the bubbles spent, to the targets alive
	/// now; "null" slots and unknown buff ids are skipped.
	/// </summary>
	private void giveBuffs()
	{
		int consume = param.ContainsKey("consumeSkillPoint") ? (int)param["consumeSkillPoint"] : 1;
		int lv = skillLevel();
		foreach (RoleController target in getTargets())
		{
			if (target.curBattle[2] <= 0 || target.getCurStateName().Equals("DIE"))
			{
				continue;
			}
			foreach (string buffId in skillSpec.BuffList)
			{
				if (buffId.Equals("null"))
				{
					continue;
				}
				IBuff buffSpec = FennoDexApplication.getSpecItem<IBuff>(buffId);
				if (buffSpec == null)
				{
					Logger.e("BattleHeroSkillState : Can not find this buff which id is " + buffId + ", and the skill id is " + skillSpec.Id);
					continue;
				}
				target.attachBuff(buffSpec, lv, hero, true, consume);
			}
		}
	}

	private GameObject loadEffect(string effectName)
	{
		UnityEngine.Object prefab = ResourceManager.Instance.loadFromBundle(effectName, effectName + ".prefab");
		if (prefab == null)
		{
			Logger.e("BattleHeroSkillState : Can not find this effect prefab which name is " + effectName + ", and the skill id is " + skillSpec.Id);
			return null;
		}
		return UnityEngine.Object.Instantiate(prefab) as GameObject;
	}

	/// <summary>
	/// Target codes, as the battle's team skill reads them, seen from the hero's side (an enemy
	/// hero in PVP sees them mirrored): 0 the hero itself, 1 the own hero the other side attacks,
	/// 2 the role the own side attacks, 3 to 5 the own heroes of job 1 to 3, 6 all own heroes, 7
	/// one of them at random. Any other code is logged and hits no one.
	/// </summary>
	private List<RoleController> getTargets()
	{
		BattleController battle = hero.ctrlRoot as BattleController;
		RoleController ownFocus = hero.isEnemy ? battle.curTeamTarget : battle.curEnemyTarget;
		RoleController otherFocus = hero.isEnemy ? (RoleController)battle.curEnemyTarget : battle.curTeamTarget;
		Dictionary<int, List<BattleHeroController>> ownTable = hero.isEnemy ? battle.enemyTable : battle.teamTable;

		List<RoleController> ownHeroes = new List<RoleController>();
		for (int job = 1; job <= 3; job++)
		{
			foreach (BattleHeroController c in ownTable[job])
			{
				ownHeroes.Add(c);
			}
		}

		List<RoleController> targets = new List<RoleController>();
		int type = skillSpec.Target;
		if (type == 0)
		{
			targets.Add(hero);
		}
		else if (type == 1)
		{
			targets.Add(ownFocus);
		}
		else if (type == 2)
		{
			targets.Add(otherFocus);
		}
		else if (type >= 3 && type <= 5)
		{
			foreach (BattleHeroController c in ownTable[type - 2])
			{
				targets.Add(c);
			}
		}
		else if (type == 6)
		{
			targets.AddRange(ownHeroes);
		}
		else if (type == 7)
		{
			targets.Add(ownHeroes[UnityEngine.Random.Range(0, ownHeroes.Count)]);
		}
		else
		{
			Logger.e("This skill's target is not support. which id is " + skillSpec.Id);
		}
		// A focus not chosen yet is no target.
		targets.RemoveAll(t => t == null);
		return targets;
	}
}
