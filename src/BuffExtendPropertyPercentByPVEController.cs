/*
 * Adds param[2] to one percent extension of the target while the buff lasts, in a PVE battle whose
 * elementType matches Param1. A successful destroy reverses it and removes the buff's objects.
 */
using UnityEngine;

public class BuffExtendPropertyPercentByPVEController : BuffController
{

    public BuffExtendPropertyPercentByPVEController()
    {
    }

    // Use this for initialization
    void Start()
    {
        base.Start();
        type = BuffType.TYPE_ADDITION_MAP_PROPERTY;
        init(0, duration);
        int temType = (int)buffSpec.Param1;
        int attType = (int)buffSpec.Param2;
        // Param2 of 0 means no property is changed; otherwise it is a 1-based percentExtend index.
        if (attType != 0) {
            float value = param [2];
            if (targetCtrl.ctrlRoot is BattlePVEController) {
                BattlePVEController ctrl = targetCtrl.ctrlRoot as BattlePVEController;
                if (ctrl.elementType == temType) {
                    targetCtrl.percentExtend [attType - 1] += value;
                }
            }
        }
    }

    public override bool destroy()
    {
        if (base.destroy()) {
            int temType = (int)buffSpec.Param1;
            int attType = (int)buffSpec.Param2;
            if (attType != 0) {
                float value = param [2];
                if (targetCtrl.ctrlRoot is BattlePVEController) {
                    BattlePVEController ctrl = targetCtrl.ctrlRoot as BattlePVEController;
                    if (ctrl.elementType == temType) {
                        targetCtrl.percentExtend [attType - 1] -= value;
                    }
                }
            }
            // Unlike the base path, this destroy also removes the effect object, its own
            // GameObject and the target's record of this buff id.
            if (obj != null) {
                Destroy (obj);
            }
            Destroy (gameObject);
            targetCtrl.onRemoveBuff (id);
            return true;
        }
        return false;
    }
}
