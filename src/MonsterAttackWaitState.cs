/// <summary>
/// The pause between two attacks: the monster idles, facing its target, for its attack time (the
/// spec's AttackSpeed plus what attack-speed buffs add to fixedAttackTime), then the attack below
/// it runs again.
/// </summary>
public class MonsterAttackWaitState : MonsterState {
	private float time;
	private bool update;

	public MonsterAttackWaitState() {
		name = "ATTACK_WAIT";
	}

	public override void onEnter() {
		fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		time = 0f;
		update = false;

		RoleController target = fsm.ctrl.curTargetCtrl;
		if (target != null) {
			if (fsm.ctrl.transform.position.x > target.transform.position.x) {
				fsm.ctrl.turnLeft();
			} else {
				fsm.ctrl.turnRight();
			}
		}

		fsm.ctrl.setBaseAnimation("idle", 1f);
	}

	/// <summary>
	/// The attack time is read every frame, so a buff that starts or ends during the wait counts at
	/// once. When a SKILL lies under this wait (a skill ends by pushing ATTACK_WAIT), it is dropped
	/// first, so popping leads back to the attack and does not cast the skill again.
	/// </summary>
	public override void run() {
		// Stops run from popping again on later frames after the first pop.
		if (update) {
			return;
		}

		time += UnityEngine.Time.deltaTime;

		if (time >= fsm.ctrl.spec.AttackSpeed + fsm.ctrl.fixedAttackTime) {
			update = true;
			fsm.ctrl.popState("SKILL");
			fsm.ctrl.popState(name);
		}
	}

	public override void onExit() {
	}
}
