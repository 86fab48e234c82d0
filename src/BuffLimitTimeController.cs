/*
 * Extends the PVE battle's boss time limit by param[0] while the buff lasts and takes it back on a
 * successful destroy; other battle roots are left untouched.
 */
using UnityEngine;

public class BuffLimitTimeController : BuffController
{

    // Use this for initialization
    void Start()
    {
        base.Start();
        type = BuffType.TYPE_LIMIT_TIME;
        float dura = duration;
        init(0, dura);
        float value = param [0];
        if (targetCtrl.ctrlRoot is BattlePVEController) {
            BattlePVEController ctrl = targetCtrl.ctrlRoot as BattlePVEController;
            ctrl.bossLimitTimeAddition += value;
        }
    }

    public override bool destroy()
    {
        if (base.destroy()) {
            float value = param [0];
            if (targetCtrl.ctrlRoot is BattlePVEController) {
                BattlePVEController ctrl = targetCtrl.ctrlRoot as BattlePVEController;
                ctrl.bossLimitTimeAddition -= value;
            }
            return true;
        }
        return false;
    }
}
