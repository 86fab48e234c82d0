/*
 * Turns damage into healing: a negative affectValue is returned with its sign flipped, so -40
 * becomes 40, while zero or positive values pass through.
 */
using UnityEngine;

public class BuffWithBossAttToRecoveryHpController : BuffController {
	private BattleController bc;
	// Use this for initialization
	private void Start () {
		base.Start (); 	
		type = BuffType.TYPE_ADD_WITH_BOSSTYPE;
		float paramTime = duration;
		init (0, paramTime);		
	}
	
	//受到伤害时，将伤害转为恢复
	public override float modifyAffectValue (IPropertyObject attacker, float affectValue, AttackType attackType){ 
		if (affectValue < 0) {
			return -1 * affectValue;
		}
		return affectValue;
	}
		
}
