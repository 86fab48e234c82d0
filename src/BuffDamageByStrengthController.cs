/*
 * Deals a one-off hit sized from a stat of the caster, then destroys itself at once.
 */
using UnityEngine;

public class BuffDamageByStrengthController : BuffController
{
    // Use this for initialization
    void Start()
    {
        base.Start();
        type = BuffType.TYPE_DAMAGE_BY_STRENGTH;
        int strengAttri = (int)buffSpec.Param1;
        int strengthItem = (int)buffSpec.Param2;
        float strengBase = 0.0f;
        // Param1 picks the source: 1 is a battle property, 2 an element property, 3 the current
        // value and 4 the property minus the current value; Param2 is the 1-based item. Other
        // selectors leave the base at 0.
        if (strengAttri == 1) {
            strengBase = origCtrl.getBattleProperty(strengthItem);
        } else if (strengAttri == 2) {
            strengBase = origCtrl.getElementProperty(strengthItem);
        } else if (strengAttri == 3) {
            strengBase = origCtrl.curBattle[strengthItem - 1];
        } else if (strengAttri == 4) {
            strengBase = origCtrl.getBattleProperty(strengthItem) - origCtrl.curBattle[strengthItem - 1];
        }
        if (targetCtrl.curBattle[2] > 0) {
            // Damage is base times param[2], dealt only while the target's curBattle[2] is above
            // zero.
            targetCtrl.beHitImpl(origCtrl, strengBase * param[2], false);
        }
        destroy();
    }
}
