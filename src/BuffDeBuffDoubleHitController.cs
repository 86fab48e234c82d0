/*
 * Deals an extra hit of param[0] once, only if the target is alive and in a state whose name
 * contains DIZZINESS, then removes itself.
 */
using UnityEngine;
using FennoDex.Resource;
using FennoDex.Util;

public class BuffDeBuffDoubleHitController : BuffController
{
    private float hurt;
    // Use this for initialization
    void Start()
    {
        base.Start();
        type = BuffType.TYPE_DEBUFF_DOUBLE_HIT;
        hurt = param [0];
        if (targetCtrl.curBattle [2] > 0 && !targetCtrl.getCurStateName().Equals("DIE")) {
            if (targetCtrl.getCurState().name.Contains("DIZZINESS")) {
                targetCtrl.beHitImpl(origCtrl, hurt, false);
            }
        }
        destroy();
    }

    public override bool destroy()
    {
        if (base.destroy()) {
            // On a successful destroy it deletes its own GameObject and tells the target to drop
            // this buff id.
            Destroy (gameObject);
            targetCtrl.onRemoveBuff(id);
            return true;
        }
        return false;
    }
}
