/*
 * Raises the caster's bubble odds by param[1] for the bubble type in Param1, 1-based, and removes
 * the same amount on a successful destroy.
 */
using UnityEngine;

public class BuffBubbleRateController : BuffController
{

    // Use this for initialization
    void Start()
    {
        base.Start();
        type = BuffType.TYPE_ADD_BUBBLE_RATE;
        init(0, duration);
        int bubbleType = (int)buffSpec.Param1;
        float value = param [1];
        // The odds belong to origCtrl, not targetCtrl, so the bonus follows whoever applied the
        // buff.
        if (origCtrl.ctrlRoot is BattleController) {
            BattleHeroController heroCtrl = origCtrl as BattleHeroController;
            heroCtrl.bubbleOddsAddition[bubbleType - 1] += value;
        }
    }

    public override bool destroy()
    {
        if (base.destroy()) {
            int bubbleType = (int)buffSpec.Param1;
            float value = param [1];
            if (origCtrl.ctrlRoot is BattleController) {
                BattleHeroController heroCtrl = origCtrl as BattleHeroController;
                heroCtrl.bubbleOddsAddition[bubbleType - 1] -= value;
            }
            return true;
        }
        return false;
    }
}
