/// <summary>
/// One normal attack on the hero's curTargetCtrl. While the battle has not started or the target
/// is gone or dead the hero waits here; then it turns to the target and plays "attack". The
/// animation's events drive the rest: at "process" the hit lands (battleHurtFormula, which heals
/// for a healer), and the battle hears of it (heroAttack, e.g. for bubbles); at "over" the attack
/// wait is pushed, after which this state runs again. Every spec.CycleActCount attacks the hero
/// casts an awaken skill (CYCLE_SKILL) before that wait.
/// </summary>
public class BattleHeroAttackState : HeroState
{
	private bool attacking;
	private bool hit;
	private int attackCount;

	public BattleHeroAttackState()
	{
		name = "ATTACK";
	}

	public override void onEnter()
	{
		// The attack starts on the next step, once its conditions hold.
		attacking = false;
	}

	public override void run()
	{
		if (attacking)
		{
			return;
		}
		BattleHeroController hero = fsm.ctrl as BattleHeroController;
		BattleController battle = hero.ctrlRoot as BattleController;
		RoleController target = hero.curTargetCtrl;
		if (!battle.isStarted || !isAlive(target))
		{
			return;
		}

		attacking = true;
		hit = false;
		// Actions that fired during an earlier state may fire again.
		hero.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();
		if (hero.transform.position.x > target.transform.position.x)
		{
			hero.turnLeft();
		}
		else
		{
			hero.turnRight();
		}
		hero.setBaseAnimation("attack", 1f);
	}

	/// <summary>
	/// Events are named "clip-step", e.g. "attack-process"; only the step is read.
	/// </summary>
	public override void handleAnimationEvent(string eve)
	{
		if (!attacking)
		{
			return;
		}
		string step = eve.Substring(eve.IndexOf('-') + 1);
		if (step.Equals("process"))
		{
			onHit();
		}
		else if (step.Equals("over"))
		{
			onOver();
		}
	}

	private void onHit()
	{
		BattleHeroController hero = fsm.ctrl as BattleHeroController;
		RoleController target = hero.curTargetCtrl;
		// One hit per swing, and none on a target that died during it.
		if (hit || !isAlive(target))
		{
			return;
		}
		hit = true;

		bool critical;
		float value = hero.battleHurtFormula(target, out critical);
		target.beHit(hero, value, critical, AttackType.NORMAL_ATTACK);

		BattleController battle = hero.ctrlRoot as BattleController;
		battle.heroAttack(hero);
	}

	private void onOver()
	{
		attacking = false;
		BattleHeroController hero = fsm.ctrl as BattleHeroController;

		attackCount++;
		if (hero.spec.CycleActCount > 0 && attackCount >= hero.spec.CycleActCount)
		{
			attackCount = 0;
			// The wait is queued under the awaken skill, so it follows the skill.
			hero.pushState("ATTACK_WAIT", null, false);
			hero.pushState("CYCLE_SKILL", null, true);
		}
		else
		{
			hero.pushState("ATTACK_WAIT", null, true);
		}
	}

	private static bool isAlive(RoleController role)
	{
		return role != null && role.curBattle[2] > 0 && !role.getCurStateName().Equals("DIE");
	}
}
