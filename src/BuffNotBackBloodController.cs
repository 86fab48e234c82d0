/*
 * Multiplies every positive incoming value by param[0] for the buff's duration, while zero and
 * negative values pass unchanged.
 */
using UnityEngine;
using FennoDex.Util;
using FennoDex.Resource;
using FennoDex.StateMachine;

public class BuffNotBackBloodController : BuffController
{
    private BattleController bc;

    public BuffNotBackBloodController()
    {
    }

    // Use this for initialization
    void Start()
    {
        base.Start();
        type = BuffType.TYPE_NOT_BACK_BLOOD;
        bc = targetCtrl.ctrlRoot as BattleController;
        float dura = duration;
        init(0, dura);
    }

    public override float modifyAffectValue(IPropertyObject attacker, float affectValue, AttackType attackType)
    {
        if (affectValue > 0) {
            // For example, 200 with param[0] 0.3 becomes 60; a factor of 0 blocks positive values
            // entirely.
            return affectValue * param[0];
        }
        return affectValue;
    }

    protected override void handleTime()
    {
        // Skips the timer once the target is gone.
        if (targetCtrl == null) {
            return;
        }
        base.handleTime();
    }
}
