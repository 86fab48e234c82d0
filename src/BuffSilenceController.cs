/*
 * Sets isScilence on a monster target for the buff's duration and clears it on a successful
 * destroy. For a battle monster, Start also asks the PVE controller to interrupt the current
 * monster skill; other targets only get the timer.
 */
using UnityEngine;

public class BuffSilenceController : BuffController {
	private BattleController bc;
	// Use this for initialization
	private void Start () {
		base.Start ();
		type = BuffType.TYPE_SILENCE;
		bc = targetCtrl.ctrlRoot as BattleController;
		float paramTime = duration;
		init (0, paramTime);
		if (targetCtrl is MonsterController) {
			MonsterController mctrl = (MonsterController)targetCtrl;
			mctrl.isScilence = true;
			if(targetCtrl is BattleMonsterController){
				BattlePVEController pveCtrl = targetCtrl.ctrlRoot as BattlePVEController;
				pveCtrl.interruptMonsterSkill();
			}
		}		
	}
	
	protected override void handleTime () {
		if (targetCtrl == null) {
			return;
		}
		base.handleTime ();
	}
	
	public override bool destroy () {
		if (base.destroy ()) {
			if (targetCtrl is MonsterController) {
				MonsterController mctrl = (MonsterController)targetCtrl;
				mctrl.isScilence = false;
			}
			return true;
		}
		return false;
	}
}
