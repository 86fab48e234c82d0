/*
 * Swaps two current battle values of the target for the buff's duration. Because a swap is its own
 * inverse, destroy performs the same swap to restore them.
 */
using UnityEngine;

public class BuffExchangeAttributeController : BuffController
{

    public BuffExchangeAttributeController()
    {
    }

    // Use this for initialization
    void Start()
    {
        base.Start();
        type = BuffType.TYPE_EXCHANGE_ATTRIBUTE;
        float dura = duration;
        init(0, dura);
        int attrType = (int)buffSpec.Param1;
        int oneAttriCls = (int)buffSpec.Param2;
        int otherAttriCls = (int)buffSpec.Param3;
        // Param1 is the attribute kind, and Param2 and Param3 are 1-based curBattle indexes.
        exchangeAttribute(attrType, oneAttriCls, otherAttriCls);
    }

    protected override void handleTime()
    {
        if (targetCtrl == null) {
            return;
        }
        base.handleTime();
    }

    public override bool destroy()
    {
        if (base.destroy()) {
            int attrType = (int)buffSpec.Param1;
            int oneAttriCls = (int)buffSpec.Param2;
            int otherAttriCls = (int)buffSpec.Param3;
            // Swaps whatever the two slots hold at destroy time, so changes made in between move
            // with the swap.
            exchangeAttribute(attrType, oneAttriCls, otherAttriCls);
            return true;
        }
        return false;
    }

    private void exchangeAttribute(int type, int oneCls, int otherCls)
    {
        float temp = 0;
        // For example, curBattle[0] 10 and curBattle[1] 4 with classes 1 and 2 become 4 and 10;
        // kinds other than 1 only log an error.
        if (type == 1) {
            temp = targetCtrl.curBattle [oneCls - 1];
            targetCtrl.curBattle [oneCls - 1] = targetCtrl.curBattle [otherCls - 1];
            targetCtrl.curBattle [otherCls - 1] = temp;
        } else {
            FennoDex.Log.Logger.e("exchangeAttribute not support this type");
        }
    }
}
