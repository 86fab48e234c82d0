/*
 * Adds param[2] to fixedBattle[0] of a hero target while its curBattle[2] passes a test against
 * param[0]. The bonus is taken back when the test stops holding or the buff is destroyed. Update
 * re-checks every frame, and hasChanged records whether the bonus is applied, so it is never added
 * twice.
 */
using UnityEngine;

public class BuffStrengthValueByHPController : BuffController {
	//Param0 -> HP
	//Param2 -> 数值
	private float hp;
	private int condition;
	private float value;
	/// <summary>
	/// True exactly while value sits in fixedBattle[0]; destroy reads it to decide whether to
	/// subtract.
	/// </summary>
	private bool hasChanged = false;
	// Use this for initialization
	private void Start () {
		base.Start (); 
		
		type = BuffType.TYPE_DAMAGE_AND_HURT;
		float paramTime = duration;
		init (0, paramTime);
		hp = param[0];
		condition = (int)buffSpec.Param2;
		value = param[2];
	}
	
	public override bool destroy () {
		if (base.destroy ()) {
			if(targetCtrl is HeroController) {
				HeroController hctrl = (HeroController)targetCtrl;
				if (hasChanged) { 
					hctrl.fixedBattle[0] -= value; 
					hasChanged = false;
				}
			} 
			return true;
		}
		return false;		
	}
	
	//判断当前hp条件来判断buff是否应该生效
	protected void Update () {
		base.Update ();
		if (targetCtrl is HeroController) { 
			HeroController hctrl = (HeroController)targetCtrl;
			// Condition 1 means above the threshold, 2 below, 3 equal. With condition 2 and
			// threshold 50, dropping from 60 to 40 adds the bonus, and rising back to 50 removes
			// it.
			if (condition == 1 && hctrl.curBattle [2] > hp && !hasChanged) {
				hctrl.fixedBattle [0] += value;
				hasChanged = true; 
			} else if (condition == 2 && hctrl.curBattle [2] < hp && !hasChanged) {
				hctrl.fixedBattle [0] += value; 
				hasChanged = true; 
			} else if (condition == 3 && hctrl.curBattle [2] == hp && !hasChanged) {
				hctrl.fixedBattle [0] += value; 
				hasChanged = true; 
			} else if (condition == 1 && hctrl.curBattle [2] <= hp && hasChanged) {
				hctrl.fixedBattle [0] -= value;  
				hasChanged = false; 
			} else if (condition == 2 && hctrl.curBattle [2] >= hp && hasChanged) {
				hctrl.fixedBattle [0] -= value;  
				hasChanged = false; 
			} else if (condition == 3 && hctrl.curBattle [2] != hp && hasChanged) {
				hctrl.fixedBattle [0] -= value;  
				hasChanged = false; 
			} 
		} 
	}
}
