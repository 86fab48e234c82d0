/*
 * Turns every incoming negative value into 0 for the buff's duration and shows its status text
 * each time, while positive values pass unchanged.
 */
using UnityEngine;
using FennoDex.Util;
using FennoDex.Resource;
using FennoDex.Cache;

public class BuffInvincibleController : BuffController
{

    public BuffInvincibleController()
    {
    }

    // Use this for initialization
    void Start()
    {
        base.Start();
        type = BuffType.TYPE_INVINCIBLE;
        float dura = duration;
        init(0, dura);
    }

    public override float modifyAffectValue(IPropertyObject attacker, float affectValue, AttackType attackType)
    {
        if (affectValue < 0) {
            // A first TextEffect entry of "null" suppresses the text; the value is still zeroed.
            if (!buffSpec.TextEffect[0].Equals("null")) {
                var tipGo = CacheManager.loadGameObject ("e-zhuangtai", "e-zhuangtai");
                tipGo.initGameObject (targetCtrl.avatorCtrl.getComponent ("ae-7").transform, "e-zhuangtai");
                var tipCtrl = tipGo.GetComponent<BattleStateTextController> ();
                tipCtrl.init(buffSpec.TextEffect[0], buffSpec.TextEffect[1]);
            }
            return 0;
        }
        return affectValue;
    }
}
