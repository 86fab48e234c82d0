using UnityEngine;

/// <summary>
/// The monster walks after its target until it stands where it attacks from, then pops so the
/// states below it (attack wait, attack) run. The point is chaseTargetTrans when set; otherwise
/// the hero's own anchor for a monster attacking from its left or right, or the target itself.
/// The point is looked up every frame, so a moving target is followed.
/// </summary>
public class MonsterChaseState : MonsterState {
	/// <summary>
	/// Speed without "newSpeed": the OT charge runs at 390 with the animation at rate 2, so at the
	/// normal rate of 1 the monster walks at half of it.
	/// </summary>
	private const float DEFAULT_SPEED = 195f;

	private float speed;
	private bool update;

	public MonsterChaseState() {
		name = "CHASE";
	}

	/// <summary>
	/// param "newSpeed" (float) sets the speed and "rate" (float) the walk animation's rate.
	/// </summary>
	public override void onEnter() {
		fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		update = false;

		speed = DEFAULT_SPEED;
		if (param.ContainsKey("newSpeed")) {
			speed = (float)param["newSpeed"];
		}

		float rate = 1f;
		if (param.ContainsKey("rate")) {
			rate = (float)param["rate"];
		}

		Transform dest = getDestination();
		if (dest != null) {
			face(dest.position);
		}

		fsm.ctrl.setBaseAnimation("walk", rate);
	}

	/// <summary>
	/// Steps toward the point at speed units a second, in the parent's space like the MoveTo
	/// action; z is kept. Without a point the monster stands still.
	/// </summary>
	public override void run() {
		// Stops run from popping again on later frames after the first pop.
		if (update) {
			return;
		}

		Transform dest = getDestination();
		if (dest == null) {
			return;
		}

		Transform myTrans = fsm.ctrl.transform;
		Vector3 target = dest.position;
		Vector3 from = myTrans.localPosition;
		if (myTrans.parent != null) {
			target = myTrans.parent.InverseTransformPoint(target);
		}
		target.z = from.z;

		face(dest.position);

		Vector3 to = Vector3.MoveTowards(from, target, speed * Time.deltaTime);
		myTrans.localPosition = to;

		if (to == target) {
			update = true;
			fsm.ctrl.popState(name);
		}
	}

	public override void onExit() {
	}

	private Transform getDestination() {
		if (fsm.ctrl.chaseTargetTrans != null) {
			return fsm.ctrl.chaseTargetTrans;
		}

		RoleController target = fsm.ctrl.curTargetCtrl;
		if (target == null) {
			return null;
		}

		BattleHeroController heroCtrl = target as BattleHeroController;
		if (heroCtrl != null) {
			Transform anchor = fsm.ctrl.transform.position.x > heroCtrl.transform.position.x ? heroCtrl.rightMonsterAttackTrans : heroCtrl.leftMonsterAttackTrans;
			if (anchor != null) {
				return anchor;
			}
		}
		return target.transform;
	}

	/// <summary>
	/// Turns toward a point; facing is kept while the point is straight above or below.
	/// </summary>
	private void face(Vector3 pos) {
		float x = fsm.ctrl.transform.position.x;
		if (pos.x > x) {
			fsm.ctrl.turnRight();
		} else if (pos.x < x) {
			fsm.ctrl.turnLeft();
		}
	}
}
