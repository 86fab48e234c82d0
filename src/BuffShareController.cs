/*
 * Splits damage: when a hero carrying this buff takes a hit (a negative affectValue), the hit is
 * divided evenly among the living heroes of the same Job on its team.
 */
using UnityEngine;

public class BuffShareController : BuffController {

	// Use this for initialization
	private void Start () {
		base.Start (); 

		//分摊伤害
		type = BuffType.TYPE_SHARE;
		float paramTime = duration;
		init (0, paramTime);
	}

	public override float modifyAffectValue(IPropertyObject attacker,float affectValue, AttackType attackType){
		if(affectValue < 0)
		{
			if(targetCtrl is HeroController)
			{
				HeroController heroCtrl = targetCtrl as HeroController;
				BattleController battleCtrl = heroCtrl.ctrlRoot as BattleController;
				int cardType = heroCtrl.spec.Job;
				BattleController bc = heroCtrl.ctrlRoot as BattleController;
				int aliveCardNum = bc.getHeroLiveNum(cardType);
				if( aliveCardNum > 1){
					// E.g. -300 with three living heroes of that job gives -100. Each other living
					// teammate takes -100 through beHitImpl, and -100 is returned for the carrier;
					// with one or none alive the value passes through unchanged.
					affectValue /= aliveCardNum;
					foreach(BattleHeroController info in battleCtrl.teamTable[cardType])
					{
						if(info.curBattle[2] > 0)
						{
							if(info != targetCtrl){
								info.beHitImpl(attacker, affectValue, false);
							}
						}
					}
				}
			}
		}
		return affectValue;
	}
}
