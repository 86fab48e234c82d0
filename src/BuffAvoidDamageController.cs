/*
 * Cancels incoming damage from heroes according to a job filter and an attack-type filter read
 * from the buff spec, and shows a status text whenever it cancels.
 */
using UnityEngine;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.Cache;

public class BuffAvoidDamageController : BuffController
{

    private int jobType;
    private int attackType;

    public BuffAvoidDamageController()
    {
    }

    // Use this for initialization
    void Start()
    {
        base.Start();
        // Param1 selects the job filter and Param2 the attack type, where 0 matches every attack
        // type.
        type = BuffType.TYPE_SPECIFIC_DEFENSE;
        float dura = duration;
        this.jobType = (int)buffSpec.Param1;
        this.attackType = (int)buffSpec.Param2;
        init(0, dura);
    }

    public override float modifyAffectValue(IPropertyObject attacker, float affectValue, AttackType attackType)
    {
        bool showText = false;
        // Only negative values from a HeroController are candidates; any other value passes
        // through unchanged.
        if (affectValue < 0 && attacker is HeroController) {
            HeroController heroCtrl = attacker as HeroController;
            // Filter 0 cancels hits from any hero; filter 1 cancels job-1 heroes; filter 2 cancels
            // job-2 or job-3 heroes.
            if (jobType == 0) {
                showText = true;
                affectValue = 0;
            } else if (jobType == 1 && heroCtrl.spec.Job == 1) {
                // The parameter shadows the field, so this.attackType is the buff's filter and
                // attackType is the incoming one.
                if (this.attackType == 0 || this.attackType == (int)attackType) {
                    showText = true;
                    affectValue = 0;
                }
            } else if (jobType == 2) {
                if (heroCtrl.spec.Job == 2 || heroCtrl.spec.Job == 3) {
                    if (this.attackType == 0 || this.attackType == (int)attackType) {
                        showText = true;
                        affectValue = 0;
                    }
                }
            }
        }
        if (showText) {
            // A first TextEffect entry of "null" turns off the text; otherwise entry 0 is the
            // sprite and entry 1 the animation.
            if (!buffSpec.TextEffect[0].Equals("null")) {
                var tipGo = CacheManager.loadGameObject ("e-zhuangtai", "e-zhuangtai");
                tipGo.initGameObject (targetCtrl.avatorCtrl.getComponent ("ae-7").transform, "e-zhuangtai");
                var tipCtrl = tipGo.GetComponent<BattleStateTextController> ();
                tipCtrl.init(buffSpec.TextEffect[0], buffSpec.TextEffect[1]);
            }
        }
        return affectValue;
    }
}
