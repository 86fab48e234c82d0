/*
 * Adds param[2] to one fixed battle value of the target while the buff lasts, only inside a PVE
 * battle whose elementType equals Param1.
 */
using UnityEngine;

public class BuffBattlePropertyValueByPVEController : BuffController
{

    // Use this for initialization
    void Start()
    {
        base.Start();
        type = BuffType.TYPE_BATTLE_PROPERTYVALUE;
        init(0, duration);
        int elementType = (int)buffSpec.Param1;
        int battleType = (int)buffSpec.Param2;
        float value = param [2];
        if (targetCtrl.ctrlRoot is BattlePVEController) {
            BattlePVEController ctrl = targetCtrl.ctrlRoot as BattlePVEController;
            if (ctrl.elementType == elementType) {
                // Param2 is 1-based, so battle type 1 writes fixedBattle[0].
                targetCtrl.fixedBattle [battleType - 1] += value;
            }

        }
    }

    public override bool destroy()
    {
        // The value is only removed when base.destroy succeeds, so a refused destroy leaves the
        // bonus in place; the same element check keeps the add and remove paired.
        if (base.destroy()) {
            int elementType = (int)buffSpec.Param1;
            int battleType = (int)buffSpec.Param2;
            float value = param [2];
            if (targetCtrl.ctrlRoot is BattlePVEController) {
                BattlePVEController ctrl = targetCtrl.ctrlRoot as BattlePVEController;
                if (ctrl.elementType == elementType) {
                    targetCtrl.fixedBattle [battleType - 1] -= value;
                }
            }
            return true;
        }
        return false;
    }
}
