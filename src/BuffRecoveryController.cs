/*
 * On each onHit, passes Param2 and the amount param[2] to the target's modifyBattleProperty while
 * that 1-based battle property is nonzero.
 */
using UnityEngine;

public class BuffRecoveryController : BuffController {

	// Use this for initialization
	private void Start () {
		base.Start (); 

		//恢复属性
		type = BuffType.TYPE_RECOVERY;
		float paramTime = duration;
		init (0, paramTime);
	}

	public override void onHit (RoleController target) { 
		if (targetCtrl.battleProperty [(int)buffSpec.Param2 - 1] != 0) {
			targetCtrl.modifyBattleProperty ((int)buffSpec.Param2, param [2], false);
		}
	}
}
