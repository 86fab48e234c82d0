/*
 * Adds a flat amount from the buff spec to one property slot of the target when the buff starts,
 * and subtracts the same stored amount on a successful destroy. Param1 selects the group (1
 * battle, 2 element, 3 extend, 4 normal expand) and Param2 is a 1-based slot index. param[2] is
 * the amount, and other Param1 values change nothing.
 */
using UnityEngine;

public class BuffPropertyValueController : BuffController {
	private BattleController bc;
	private float value;
	// Use this for initialization
	private void Start () {
		base.Start (); 
		
		//加属性数值,属性为buff属性，targetCtrl指向了携带buff的HeroController,加属性即将BuffController的该属性加到HeroController的所有英雄对应属性上
		type = BuffType.TYPE_PROEPRTYVALUE;
		float paramTime = duration;
		
		init (0, paramTime);
		float propertyType = buffSpec.Param1;
		int propertyIndex = (int)buffSpec.Param2;
		//属性下标传过来是从1开始，对应对象数组的0开始，所以需要-1
		propertyIndex--;
		// Stored so destroy can reverse the exact amount applied here.
		value = param[2];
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
	
	public override bool destroy () {
		if (base.destroy ()) {
			// Group and slot are rebuilt from the spec, so they only match the slot raised in
			// Start while Param1 and Param2 are unchanged.
			float propertyType = buffSpec.Param1;
			int propertyIndex = (int)buffSpec.Param2;
			propertyIndex --;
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
