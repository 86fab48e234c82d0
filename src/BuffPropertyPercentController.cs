/*
 * Applies a percentage change from the buff spec to one property slot on the target when the buff
 * starts. It removes the same stored amount when the buff is destroyed. Param1 picks the group: 1
 * battle, 2 element, 3 extend, 4 the single normal-expand value. Param2 is a 1-based slot index
 * and param[2] is the amount; any other Param1 changes nothing.
 */
using UnityEngine;

public class BuffPropertyPercentController : BuffController {

	private float value;
	// Use this for initialization
	private void Start () {
		base.Start (); 
		
		//加属性百分比,属性为buff属性，targetCtrl指向了携带buff的HeroController,加属性即将BuffController的该属性加到HeroController的所有英雄对应属性上
		type = BuffType.TYPE_PROPERTYRATE;
		float paramTime = duration;

		init (0, paramTime);
		float propertyType = buffSpec.Param1;
		int propertyIndex = (int)buffSpec.Param2;
		propertyIndex--;
		// Kept in a field so destroy subtracts exactly what was added, including a reduced amount
		// from the check below.
		value = param[2];
		if (propertyType == 1) {
			// For battle slot 1 (Param2 of 2), a change that would end below the limit looked up
			// under key "56" is replaced. When the slot starts at or above that limit, the result
			// lands on it: slot 10, limit 5 and value -8 give value -5 and a final 5.
			if(propertyIndex == 1 && targetCtrl.percentBattle[propertyIndex] + value < FennoDex.Util.LuaUtil.getIconstValue("56")){
				value = - System.Math.Abs(targetCtrl.percentBattle[propertyIndex] - FennoDex.Util.LuaUtil.getIconstValue("56"));
			}
			targetCtrl.percentBattle [propertyIndex] += value;

		} else if (propertyType == 2) {
			targetCtrl.percentElement [propertyIndex] += value;
		} else if (propertyType == 3) {
			targetCtrl.percentExtend [propertyIndex] += value;
		} else if (propertyType == 4) {
			targetCtrl.percentNormalExpand += value;
		}
	}

	protected override void handleTime () {
		if (targetCtrl == null) {
			return;
		}
		base.handleTime (); 
	}

	public override bool destroy () {
		// The slot is restored only when the base destroy returns true; on false nothing is
		// subtracted.
		if (base.destroy ()) {
			float propertyType = buffSpec.Param1;
			int propertyIndex = (int)buffSpec.Param2;
			propertyIndex --;
			if (propertyType == 1) {
				targetCtrl.percentBattle [propertyIndex] -= value;
			} else if (propertyType == 2) {
				targetCtrl.percentElement [propertyIndex] -= value;
			} else if (propertyType == 3) {
				targetCtrl.percentExtend [propertyIndex] -= value;
			} else if (propertyType == 4) {
				targetCtrl.percentNormalExpand -= value;
			}
			
			return true;
		}
		return false;
	}


}
