/*
 * Buys the equipment shown in the UIShopEquipDetailController two levels above this object. If
 * resource 1 covers EquipPrice[1], with exactly enough allowed, it pushes a Game.BuyEquip event
 * carrying the equip spec and pops one UI level. Otherwise it pushes Game.BuyField. The purchase
 * itself is left to the event handlers, so no request is posted here.
 */
using UnityEngine;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.UI;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class BuyEquipDelegate : UIDelegate
{
    public GameObject uiRoot;
    UIShopEquipDetailController shopDetailCtrl;
    DCity cityData;
    public void onClick(GameObject obj)
    {
        shopDetailCtrl = transform.parent.parent.gameObject.GetComponent<UIShopEquipDetailController>();
        cityData = FennoDexApplication.Instance.Variables["DCity"] as DCity;

        DPlayerProfile profileData = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        
        GameObject executedObj = uiRoot;
        IEquip specEquip = shopDetailCtrl.equipInfo;

        if (profileData.CurRes[1] - specEquip.EquipPrice[1] >= 0)
        {
            GameEvent evt = LuaUtil.createGameEvent("Game.BuyEquip");
            evt.Param.Add("equip", specEquip);
            EventManager.Instance.pushEvent(evt, executedObj);
            UIManager.Instance.popUI(1, true);

            return;
        }
        else
        {
            GameEvent evt = LuaUtil.createGameEvent("Game.BuyField");
            EventManager.Instance.pushEventAndExcute(evt, executedObj);
            return;
        }
    }
}
