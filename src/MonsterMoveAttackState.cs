/// <summary>
/// Queues an attack behind a move. onEnter pushes a MonsterAttackState carrying attack_position and
/// target, then a MonsterMoveState to position via pushState with true.
/// </summary>
public class MonsterMoveAttackState : MonsterState {
    public MonsterMoveAttackState() {
        name = "MOVE_ATTACK";
    }

    public override void onEnter() {
		MonsterAttackState state = new MonsterAttackState();
        state.param.Add("attack_position", param["attack_position"]);
        state.param.Add("target", param["target"]);
		fsm.pushState(state);
		
		MonsterMoveState moveState = new MonsterMoveState();
        moveState.param.Add("position", param["position"]);
		fsm.pushState(moveState, true);
    }

	public override void run() {
	}

	public override void onExit() {
	}
}
