/// <summary>
/// Hands movement to the action system. After resetting the role's actions, it sends a
/// Game.MoveRepeat event with the role controller and with position_1 and position_2 converted from
/// world space into the parent's local space. The event is pushed and executed on the role's
/// GameObject, and both params must be Vector3.
/// </summary>
public class MonsterMoveRepeatState : MonsterState {
    public MonsterMoveRepeatState() {
        name = "MOVE_REPEAT";
    }

    public override void onEnter() {
        fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

        FennoDex.Event.GameEvent evt = FennoDex.Util.LuaUtil.createGameEvent("Game.MoveRepeat");
        evt.Param.Add("roleCtrl", fsm.ctrl);
		
		UnityEngine.Vector3 pos1 = (UnityEngine.Vector3)param["position_1"];
		pos1 = fsm.ctrl.transform.parent.InverseTransformPoint(pos1);
        evt.Param.Add("pos1", pos1);
		
		UnityEngine.Vector3 pos2 = (UnityEngine.Vector3)param["position_2"];
		pos2 = fsm.ctrl.transform.parent.InverseTransformPoint(pos2);
        evt.Param.Add("pos2", pos2);
		
        FennoDex.Event.EventManager.Instance.pushEventAndExcute(evt, fsm.ctrl.gameObject);
    }

	public override void run() {
	}

	public override void onExit() {
	}
}
