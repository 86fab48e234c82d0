/// <summary>
/// Walks the hero back and forth between two points: sends "Game.MoveRepeat" with the points, and
/// the random x offset "rand" when it was pushed with one, to the hero's own actions.
/// </summary>
public class HeroMoveRepeatState : HeroState
{
	public HeroMoveRepeatState()
	{
		name = "MOVE_REPEAT";
	}

	public override void onEnter()
	{
		// Actions that fired during an earlier state may fire again for this event.
		fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		FennoDex.Event.GameEvent evt = FennoDex.Util.LuaUtil.createGameEvent("Game.MoveRepeat");
		evt.Param.Add("roleCtrl", fsm.ctrl);
		// The points arrive in world space; the move works in the parent's local space.
		evt.Param.Add("pos1", fsm.ctrl.transform.parent.InverseTransformPoint((UnityEngine.Vector3)param["position_1"]));
		evt.Param.Add("pos2", fsm.ctrl.transform.parent.InverseTransformPoint((UnityEngine.Vector3)param["position_2"]));
		if (param.ContainsKey("rand"))
		{
			evt.Param.Add("rand", param["rand"]);
		}
		FennoDex.Event.EventManager.Instance.pushEventAndExcute(evt, fsm.ctrl.gameObject);
	}
}
