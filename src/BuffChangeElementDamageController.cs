/*
 * Scales incoming negative values from battle heroes whose ElementMain equals param[0] by 1 plus
 * param[1].
 */
using UnityEngine;

public class BuffChangeElementDamageController : BuffController
{
    // Use this for initialization
    void Start()
    {
        base.Start();
        type = BuffType.TYPE_ELEMENT;
        float dura = duration;
        init(0, dura);
    }

    public override float modifyAffectValue(IPropertyObject attacker, float affectValue, AttackType attackType)
    {
        if (affectValue < 0 && attacker is BattleHeroController) {
            BattleHeroController heroCtrl = attacker as BattleHeroController;
            if (heroCtrl != null && heroCtrl.spec.ElementMain == (int)param[0]) {
                // For example, -100 with param[1] 0.5 becomes -150, and a negative param[1]
                // reduces the hit.
                affectValue *= 1 + param [1];
            }
        }
        return affectValue;
    }
}
