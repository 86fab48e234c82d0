/*
 * Adds param[2] times the count of the battle controller's teamList to one property slot of the
 * target when the buff starts, and subtracts that product on a successful destroy. Param1 picks
 * the group (1 battle, 2 element, 3 extend, 4 normal expand) and Param2 is a 1-based slot.
 */
using UnityEngine;

public class BuffWithAliveController : BuffController {
	private BattleController bc;
	// Use this for initialization
	private void Start () {
		base.Start (); 
		
		//按存活人数加属性数值,属性为buff属性，targetCtrl指向了携带buff的HeroController,加属性即将BuffController的该属性加到HeroController的所有英雄对应属性上
		type = BuffType.TYPE_ADD_WITH_ALIVE;
		//n1存活人数
		bc = targetCtrl.ctrlRoot as BattleController;
		float paramTime = duration;
		init (0, paramTime);
		int n1 = bc.teamList.Count;
		float propertyType = buffSpec.Param1;
		int propertyIndex = (int)buffSpec.Param2;
		propertyIndex--;
		// E.g. param[2] of 5 with four entries in teamList adds 20.
		float value = param[2]*n1;
		if (propertyType == 1) {
			targetCtrl.fixedBattle [propertyIndex] += value;
		} else if (propertyType == 2) {
			targetCtrl.fixedElement [propertyIndex] += value;
		} else if (propertyType == 3) {
			targetCtrl.fixedExtend [propertyIndex] += value;
		} else if (propertyType == 4) {
			targetCtrl.fixedNormalExpand += value;
		}
	}
	
	protected override void handleTime () {
		if (targetCtrl == null) {
			return;
		}
		base.handleTime (); 
	}
	
	public override bool destroy () {;
		if (base.destroy ()) {
			float propertyType = buffSpec.Param1;
			int propertyIndex = (int)buffSpec.Param2;
			// The amount is recomputed from teamList's count at this moment rather than read from
			// a field.
			int n1 = bc.teamList.Count;
			propertyIndex --;
			float value = param[2]*n1;
			if (propertyType == 1) {
				targetCtrl.fixedBattle [propertyIndex] -= value;
			} else if (propertyType == 2) {
				targetCtrl.fixedElement [propertyIndex] -= value;
			} else if (propertyType == 3) {
				targetCtrl.fixedExtend [propertyIndex] -= value;
			} else if (propertyType == 4) {
				targetCtrl.fixedNormalExpand -= value;
			}
			
			return true;
		}
		return false;
	}
}
