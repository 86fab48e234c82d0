/// <summary>
/// Turns the role to face curTargetCtrl, turning left when the target has the smaller x, and sets
/// idle. run adds frame time and pops the state once more than 1.5 seconds have passed; update
/// stops any further pop.
/// </summary>
public class MonsterOTState : MonsterState {
	private float time;
	private bool update;

    public MonsterOTState() {
        name = "OT";
    }

    public override void onEnter() {
		fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		if(fsm.ctrl.transform.position.x > fsm.ctrl.curTargetCtrl.transform.position.x) {
            fsm.ctrl.turnLeft ();
		} else {
            fsm.ctrl.turnRight ();
		}
		
		fsm.ctrl.setBaseAnimation ("idle", 1f);
    }
    
    public override void run() {
		if(update) {
			return;
		}
		
		time += UnityEngine.Time.deltaTime;

		if (time > 1.5f) {
			fsm.ctrl.popState(name);
			update = true;
		}
    }

    public override void onExit() {
    }
}
