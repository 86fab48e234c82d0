/// <summary>
/// Plays the skill1 base animation and pops itself when an animation event whose name contains over
/// arrives.
/// </summary>
public class MonsterOTAnimatorState : MonsterState {
    public MonsterOTAnimatorState() {
        name = "SKILL1";
    }

    public override void onEnter() {		
        fsm.ctrl.setBaseAnimation ("skill1", 1f);
    }

    public override void run() {
    }

    public override void onExit() {
    }

	public override void handleAnimationEvent(string eve) {
		if(eve.Contains("over")) {
			fsm.ctrl.popState(name);
		}
	}
}
