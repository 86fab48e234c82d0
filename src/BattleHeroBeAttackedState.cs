using UnityEngine;

/// <summary>
/// The hero holds still, facing the monster, while the monster turns on a hero (its OT pause); the
/// hero cannot fire its skill meanwhile. After param "duration" seconds, or OT_PAUSE without it, the
/// state pops and what was queued under it (fleeing, chasing) goes on.
/// </summary>
public class BattleHeroBeAttackedState : HeroState
{
	/// <summary>
	/// As long as the monster's own pause when it turns on a hero (MonsterOTState).
	/// </summary>
	private const float OT_PAUSE = 1.5f;

	private float timer;

	public BattleHeroBeAttackedState()
	{
		name = "BEATTACKED";
	}

	public override void onEnter()
	{
		timer = 0f;
		// A move or run still going stops here.
		fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		BattleController battle = fsm.ctrl.ctrlRoot as BattleController;
		RoleController monster = battle.curTeamTarget;
		if (monster != null)
		{
			if (fsm.ctrl.transform.position.x > monster.transform.position.x)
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
		float duration = param.ContainsKey("duration") ? (float)param["duration"] : OT_PAUSE;
		timer += Time.deltaTime;
		if (timer >= duration)
		{
			fsm.ctrl.popState(name);
		}
	}
}
