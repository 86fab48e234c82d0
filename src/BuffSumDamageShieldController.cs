/*
 * Absorbs up to param[0] of total damage. Each negative affectValue adds to damage and is returned
 * as zero until that running sum reaches the shield size; then the buff is destroyed and the
 * overflow is returned.
 */
using UnityEngine;
using FennoDex.Cache;
using FennoDex.Util;

public class BuffSumDamageShieldController : BuffController {
	private float sumDamage;
	private float damage;
	// Use this for initialization
	private void Start () {
		base.Start (); 

		//护盾buff，属性1为护盾HP值。防御当前携带buff角色的一定量伤害值（等于护盾HP值），
		type = BuffType.TYPE_SUM_DAMAGE_SHIELD;
		float paramTime = duration;
		sumDamage = param[0];
		init (0, paramTime); 
	}

	public override float modifyAffectValue(IPropertyObject attacker, float affectValue, AttackType attackType){
		if(affectValue < 0){
			damage += affectValue;
			//当前受到的伤害大于护盾总量时，返回护盾抵消之后的伤害，销毁buff
			if(Mathf.Abs(damage) >= Mathf.Abs(sumDamage))
			{
				destroy();
				// E.g. a 100 shield that has taken -80 and now takes -50 reaches -130, so -130 +
				// 100 = -30 gets through.
				return damage + sumDamage;
			}else{
				//页面字体显示
				if(!buffSpec.TextEffect[0].Equals("null")){
					GameObject obj = CacheManager.loadGameObject("e-zhuangtai","e-zhuangtai");
					LuaUtil.initGameObject(obj,targetCtrl.avatorCtrl.getComponent("ae-7").transform,"e-zhuangtai");
					BattleStateTextController stateText = obj.GetComponent<BattleStateTextController>();
					stateText.init(buffSpec.TextEffect[0],buffSpec.TextEffect[1]);
				}
			}
			return 0.0f;
		}
		return affectValue;
	}
}
