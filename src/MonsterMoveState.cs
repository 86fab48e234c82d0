/// <summary>
/// Resets the role's actions, then sends a Game.MoveTo event to execute on the role's GameObject.
/// The event carries the role controller and param's position, converted from world space into the
/// parent's local space.
/// </summary>
public class MonsterMoveState : MonsterState {
    public MonsterMoveState() {
        name = "MOVE";
    }

    public override void onEnter() {
        fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

        FennoDex.Event.GameEvent evt = FennoDex.Util.LuaUtil.createGameEvent("Game.MoveTo");
        evt.Param.Add("roleCtrl", fsm.ctrl);
		
		UnityEngine.Vector3 pos = (UnityEngine.Vector3)param["position"];
		pos = fsm.ctrl.transform.parent.InverseTransformPoint(pos);
        evt.Param.Add("targetPos", pos);
        FennoDex.Event.EventManager.Instance.pushEventAndExcute(evt, fsm.ctrl.gameObject);
    }

	public override void run() {
	}

	public override void onExit() {
	}
}
