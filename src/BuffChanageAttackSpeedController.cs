/*
 * Adds Param1 to the target's fixedAttackTime on start and subtracts it again only when
 * base.destroy succeeds.
 */
using UnityEngine;

public class BuffChanageAttackSpeedController : BuffController
{
	
    private BattleController bc;
    private float value;

    // Use this for initialization
    void Start()
    {
        base.Start();
        type = BuffType.TYPE_CHANGE_ATTACKSPEED;
        float dura = duration;
        init(0, dura);
        float temValue = buffSpec.Param1;
        targetCtrl.fixedAttackTime += temValue;
    }

    public override bool destroy()
    {
        if (base.destroy()) {
            float temValue = buffSpec.Param1;
            targetCtrl.fixedAttackTime -= temValue;
            return true;
        }
        return false;
    }
}
