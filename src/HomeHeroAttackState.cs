using UnityEngine;

/// <summary>
/// A hero fighting in a dungeon layer under the home scene: it faces the monster it targets
/// (curTargetCtrl) and stands idle for its attack time (the table's AttackSpeed), then
/// "Game.IdleTiming" ends and HomeHeroActionListener starts its attack or chant animations, which
/// go on until another state is pushed. The fight's outcome is the server's; no hit is dealt here.
/// </summary>
public class HomeHeroAttackState : HeroState
{
	public HomeHeroAttackState()
	{
		name = "ATTACK";
	}

	public override void onEnter()
	{
		// A move or run still going stops here, and the timing below may fire again.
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

		FennoDex.Event.GameEvent evt = FennoDex.Util.LuaUtil.createGameEvent("Game.IdleTiming");
		evt.Param.Add("delay", fsm.ctrl.spec.AttackSpeed);
		FennoDex.Event.EventManager.Instance.pushEventAndExcute(evt, fsm.ctrl.gameObject);
	}
}
