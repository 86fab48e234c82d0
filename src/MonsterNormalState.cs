/// <summary>
/// Resets the role's action processor and sets its base animation to idle; run and onExit do
/// nothing.
/// </summary>
public class MonsterNormalState : MonsterState {
    public MonsterNormalState() {
        name = "NORMAL";
    }

    public override void onEnter() {
		fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

    	fsm.ctrl.setBaseAnimation ("idle", 1f);
    }

	public override void run() {
	}

	public override void onExit() {
	}
}
