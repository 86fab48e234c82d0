using UnityEngine;

/// <summary>
/// The pause between two attacks: the hero idles facing its target for its attack time (the
/// table's AttackSpeed plus what buffs add to fixedAttackTime), then pops itself so the attack
/// below it runs; when nothing is below (the wait was pushed on its own) it starts the attack. In
/// auto mode the battle may fire the hero's skill meanwhile, which pushes the skill over the wait.
/// </summary>
public class BattleHeroAttackWaitState : HeroState
{
	private float timer;

	public BattleHeroAttackWaitState()
	{
		name = "ATTACK_WAIT";
	}

	public override void onEnter()
	{
		timer = 0f;

		// A chase run still going stops here.
		fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		RoleController target = fsm.ctrl.curTargetCtrl;
		if (target != null)
		{
			if (fsm.ctrl.transform.position.x > target.transform.position.x)
			{
				fsm.ctrl.turnLeft();
			}
			else
			{
				fsm.ctrl.turnRight();
			}
		}
		fsm.ctrl.setBaseAnimation("idle", 1f);
	}

	public override void run()
	{
		BattleHeroController hero = fsm.ctrl as BattleHeroController;
		BattleController battle = hero.ctrlRoot as BattleController;
		if (!battle.isStarted)
		{
			return;
		}

		// A skill fired now is pushed over this state; the wait starts again after it.
		if (battle.autoFireSkill(hero))
		{
			return;
		}

		// Scaled time, so the wait stands still while the battle is paused.
		timer += Time.deltaTime;
		if (timer >= hero.spec.AttackSpeed + hero.fixedAttackTime)
		{
			hero.popState(name);
			if (hero.getCurState() == null)
			{
				hero.pushState("ATTACK", null, true);
			}
		}
	}
}
