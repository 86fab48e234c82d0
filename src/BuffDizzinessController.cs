/*
 * Stuns a living target by pushing the DIZZINESS state for the buff's duration and pops that state
 * again on a successful destroy.
 */
using UnityEngine;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.StateMachine;
using FennoDex.Cache;

public class BuffDizzinessController : BuffController
{

    public BuffDizzinessController()
    {
    }

    // Use this for initialization
    void Start()
    {
        base.Start();
        type = BuffType.TYPE_DIZZINESS;
        float dura = duration;
        init(0, dura);
        if (targetCtrl.curBattle [2] > 0 && !targetCtrl.getCurStateName ().Equals ("DIE")) {
            // A PVE monster has its skill interrupted before the state is pushed; this cast
            // assumes the battle root is a BattlePVEController.
            if (targetCtrl is BattleMonsterController) {
                BattlePVEController ctrl = targetCtrl.ctrlRoot as BattlePVEController;
                ctrl.interruptMonsterSkill ();
            }
			
            var param = State.createParam ();
            targetCtrl.pushState ("DIZZINESS", param);
        }
    }

    protected override void handleTime()
    {
        // Skips the timer once the target is gone.
        if (targetCtrl == null) {
            return;
        }
        base.handleTime();
    }

    public override bool destroy()
    {
        if (base.destroy()) {
            targetCtrl.popState ("DIZZINESS");
            return true;
        }
        return false;
    }
}
