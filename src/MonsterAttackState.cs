using UnityEngine;
using FennoDex.Resource;
using FennoDex.Util;

/// <summary>
/// One normal attack of a monster: it faces its target and plays the attack animation of its spec;
/// the animation's events play the wind-up effect, land the hit and end the attack, which then
/// waits in ATTACK_WAIT and comes back here. A skill the battle has queued (skillWait) is cast
/// instead of the next attack.
/// </summary>
public class MonsterAttackState : MonsterState {
	// Set once the attack animation has started, so run neither restarts it nor casts a skill.
	private bool attacking;
	// Set once "over" has pushed ATTACK_WAIT, so a repeated event does not push it twice.
	private bool finished;

	public MonsterAttackState() {
		name = "ATTACK";
	}

	/// <summary>
	/// Without a living target the monster idles until run finds one. A queued skill is cast from
	/// run, where this state is on the stack, not from here.
	/// </summary>
	public override void onEnter() {
		fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		attacking = false;
		finished = false;

		if (fsm.ctrl.skillWait || !isAlive(getTarget())) {
			fsm.ctrl.setBaseAnimation("idle", 1f);
			return;
		}

		startAttack();
	}

	public override void run() {
		if (attacking) {
			return;
		}

		if (fsm.ctrl.skillWait && !fsm.ctrl.isSkilling) {
			// SKILL goes on top of this state; the ATTACK_WAIT it ends with drops it again.
			fsm.ctrl.fireSkill();
			return;
		}

		if (isAlive(getTarget())) {
			startAttack();
		}
	}

	public override void onExit() {
		attacking = false;
	}

	/// <summary>
	/// Events look like "attack-effect": the part after the first '-' is the step. "effect" plays
	/// the wind-up effect, "process" lands the hit and "over" ends the attack.
	/// </summary>
	public override void handleAnimationEvent(string eve) {
		int key = eve.IndexOf("-");
		if (key < 0) {
			return;
		}
		string key1 = eve.Substring(0, key);
		string key2 = eve.Substring(key + 1);
		if (!key1.StartsWith("attack") || !attacking) {
			return;
		}

		if (key2.Equals("effect")) {
			playAttackEffect(fsm.ctrl.spec.AttackEffect1, fsm.ctrl, fsm.ctrl.isRight);
		} else if (key2.Equals("process")) {
			processAttack();
		} else if (key2.Equals("over")) {
			if (!finished) {
				finished = true;
				fsm.ctrl.pushState("ATTACK_WAIT");
			}
		}
	}

	/// <summary>
	/// The target given with the state (MOVE_ATTACK), otherwise the controller's current one, read
	/// each time so a retargeted monster hits its new target.
	/// </summary>
	private RoleController getTarget() {
		if (param.ContainsKey("target")) {
			RoleController target = param["target"] as RoleController;
			if (target != null) {
				return target;
			}
		}
		return fsm.ctrl.curTargetCtrl;
	}

	private static bool isAlive(RoleController target) {
		return target != null && target.curBattle[2] > 0 && !target.getCurStateName().Equals("DIE");
	}

	private void startAttack() {
		RoleController target = getTarget();
		if (fsm.ctrl.transform.position.x > target.transform.position.x) {
			fsm.ctrl.turnLeft();
		} else {
			fsm.ctrl.turnRight();
		}

		attacking = true;
		fsm.ctrl.setBaseAnimation(fsm.ctrl.spec.Animation, 1f);
	}

	/// <summary>
	/// The hit lands only on a target still alive. Each hit counts in attackTimes, and a PVE battle
	/// is then asked to drop a chest. The after-effect plays on the target when it survives.
	/// </summary>
	private void processAttack() {
		RoleController target = getTarget();
		if (!isAlive(target)) {
			return;
		}

		bool critical;
		float hurt = fsm.ctrl.battleHurtFormula(target, out critical);
		target.beHit(fsm.ctrl, hurt, critical, AttackType.NORMAL_ATTACK);

		fsm.ctrl.attackTimes++;
		BattlePVEController pveCtrl = fsm.ctrl.ctrlRoot as BattlePVEController;
		if (pveCtrl != null) {
			pveCtrl.emitChest();
		}

		if (isAlive(target)) {
			playAttackEffect(fsm.ctrl.spec.AttackEffect2, target, false);
		}
	}

	/// <summary>
	/// effect is [bundle and prefab name, anchor]: anchor "0" is the role's feet (its own
	/// transform), any other is an avatar anchor such as "ae-3". A missing or "null" effect, or a
	/// role without a loaded avatar, plays nothing.
	/// </summary>
	private void playAttackEffect(string[] effect, RoleController role, bool flip) {
		if (effect == null || effect.Length < 2 || effect[0].Equals("null") || role.avatorCtrl == null) {
			return;
		}

		string effectName = effect[0];
		Object effectPre = ResourceManager.Instance.loadFromBundle(effectName, effectName + ".prefab");
		if (effectPre == null) {
			FennoDex.Log.Logger.e("MonsterAttackState : Can not find this effect prefab which name is " + effectName + ", and the monster id is " + fsm.ctrl.spec.Id);
			return;
		}

		Transform anchor = role.transform;
		if (!effect[1].Equals("0")) {
			GameObject anchorObj = role.avatorCtrl.getComponent(effect[1]);
			if (anchorObj != null) {
				anchor = anchorObj.transform;
			}
		}

		GameObject go = Object.Instantiate(effectPre) as GameObject;
		LuaUtil.initGameObject(go, anchor, effectName);

		SkillEffectController effectCtrl = go.GetComponent<SkillEffectController>();
		effectCtrl.play(flip);
	}
}
