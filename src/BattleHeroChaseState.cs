using UnityEngine;

/// <summary>
/// Follows the hero's chaseTargetTrans (the attack position it was given next to its target): runs
/// there through "Game.RunTo", at param "newSpeed" when given, sends the run again whenever the
/// point has moved on (the target walks, or the point is swapped), and pops itself once the hero
/// stands on it, so the attack wait and the attack below it run. A hero with no chase point attacks
/// from where it stands, so the state pops at once.
/// </summary>
public class BattleHeroChaseState : HeroState
{
	/// <summary>
	/// How near (x and y, world units) counts as standing on the point, and how far the point may
	/// move away from where the run was sent before it is sent again.
	/// </summary>
	private const float REACH_DISTANCE = 1f;

	private bool running;
	private Vector3 runPoint;

	public BattleHeroChaseState()
	{
		name = "CHASE";
	}

	public override void onEnter()
	{
		// The run is sent on the next step, from wherever the hero stands then.
		running = false;
	}

	public override void run()
	{
		Transform chaseTrans = fsm.ctrl.chaseTargetTrans;
		if (chaseTrans == null)
		{
			fsm.ctrl.popState(name);
			return;
		}

		Vector3 point = chaseTrans.position;
		if (distance(fsm.ctrl.transform.position, point) <= REACH_DISTANCE)
		{
			fsm.ctrl.popState(name);
			return;
		}

		if (!running || distance(runPoint, point) > REACH_DISTANCE)
		{
			runTo(point);
		}
	}

	private void runTo(Vector3 point)
	{
		// The run action fires once until reset, so it is reset before each new run.
		fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		FennoDex.Event.GameEvent evt = FennoDex.Util.LuaUtil.createGameEvent("Game.RunTo");
		evt.Param.Add("roleCtrl", fsm.ctrl);
		// The move works in the parent's local space.
		evt.Param.Add("targetPos", fsm.ctrl.transform.parent.InverseTransformPoint(point));
		if (param.ContainsKey("newSpeed"))
		{
			evt.Param.Add("newSpeed", param["newSpeed"]);
		}
		FennoDex.Event.EventManager.Instance.pushEventAndExcute(evt, fsm.ctrl.gameObject);

		running = true;
		runPoint = point;
	}

	/// <summary>
	/// Distance on the ground plane: z only orders the drawing.
	/// </summary>
	private static float distance(Vector3 a, Vector3 b)
	{
		return Vector2.Distance(new Vector2(a.x, a.y), new Vector2(b.x, b.y));
	}
}
