/*
 * Shows the "UIKingDetailInfo-1" popup for the equipment in a backpack slot. onClick reads the
 * slot's DEquip from the UIBackItemController on uiRoot into the equip field, picks an open type
 * and then calls openDtail. openDtail looks up the IEquip spec by the equip's RefId and sends it
 * with the type in a Game.PopUI event on the application object.
 */
using System.Collections.Generic;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class OpenEquipDetailDelegate : FennoDex.Delegate.UIDelegate
{
    public UnityEngine.GameObject uiRoot;
    DEquip equip;
    string type;
    public void onClick(UnityEngine.GameObject obj)
    {
        UIBackItemController ctrl = uiRoot.GetComponent<UIBackItemController>();
        equip = ctrl.ItemData as DEquip;
        // Only the presence of the "kingEquipMod" key counts, not its value: present gives
        // "equip", absent gives "bag".
        if (FennoDexApplication.Instance.Variables.ContainsKey("kingEquipMod"))
        {
            type = "equip";
        }
        else
        {
            type = "bag";
        }
        openDtail();
    }

     void openDtail()
    {
        GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
        ev.Param.Add("uiName", "UIKingDetailInfo-1");
        ev.Param.Add("bundleName", "Global");
        Dictionary<string, object> param = new Dictionary<string, object>();
        IEquip spec = FennoDexApplication.getSpecItem<IEquip>(equip.RefId);
        param.Add("equipInfo", spec);
        param.Add("openType", type);
        ev.Param.Add("param", param);
        EventManager.Instance.pushEvent(ev, FennoDexApplication.Instance.gameObject);       
    }
}
