/// <summary>
/// The last state of a killed monster: pending actions stop, its buffs end and it plays its death.
/// The role FSM keeps this state when cleared, so the monster stays dead. The kill itself is
/// announced by the controller (onBeKilled) right after pushing this state.
/// </summary>
public class MonsterDieState : MonsterState {
	public MonsterDieState() {
		name = "DIE";
	}

	public override void onEnter() {
		fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		// Buffs end before the death animation starts: ending one (such as dizziness) may pop a
		// state and let the one below set its own animation.
		fsm.ctrl.removeAllBuff();

		fsm.ctrl.setBaseAnimation("die", 1f);
	}

	public override void run() {
	}

	public override void onExit() {
	}
}
