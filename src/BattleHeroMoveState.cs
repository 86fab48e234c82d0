/// <summary>
/// Walks the hero to param "position" (world space): sends "Game.MoveTo" to the hero's own actions,
/// at param "newSpeed" when it was pushed with one, else at the move action's own speed.
/// BattleHeroActionListener pops this state when the move ends, so the state below it goes on.
/// </summary>
public class BattleHeroMoveState : HeroState
{
	public BattleHeroMoveState()
	{
		name = "MOVE";
	}

	public override void onEnter()
	{
		// Actions that fired during an earlier state may fire again for this event.
		fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		FennoDex.Event.GameEvent evt = FennoDex.Util.LuaUtil.createGameEvent("Game.MoveTo");
		evt.Param.Add("roleCtrl", fsm.ctrl);
		// The point arrives in world space; the move works in the parent's local space.
		evt.Param.Add("targetPos", fsm.ctrl.transform.parent.InverseTransformPoint((UnityEngine.Vector3)param["position"]));
		if (param.ContainsKey("newSpeed"))
		{
			evt.Param.Add("newSpeed", param["newSpeed"]);
		}
		FennoDex.Event.EventManager.Instance.pushEventAndExcute(evt, fsm.ctrl.gameObject);
	}
}
