/// <summary>
/// A stunned monster: pending actions stop and it stands idle, doing nothing, until the dizziness
/// buff that pushed this state pops it; the state below then runs again.
/// </summary>
public class MonsterDizzinessState : MonsterState {
	public MonsterDizzinessState() {
		name = "DIZZINESS";
	}

	public override void onEnter() {
		fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		fsm.ctrl.setBaseAnimation("idle", 1f);
	}

	public override void run() {
	}

	public override void onExit() {
	}
}
