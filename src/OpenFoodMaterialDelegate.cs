/*
 * Opens "UIBackpackDetail-foodMetarial" for a food material in a backpack slot. onClick stores the
 * slot's DProp in the foodMaterial field and picks the "reason" from the "kingEquipMod" variable.
 * openDtail then looks up the IProp spec by RefId and sends the spec and reason in a Game.PopUI
 * event on the application object.
 */
using System.Collections.Generic;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class OpenFoodMaterialDelegate : FennoDex.Delegate.UIDelegate
{
    public UnityEngine.GameObject uiRoot;
    DProp foodMaterial;
    string type;

    public void onClick(UnityEngine.GameObject obj)
    {
        UIBackItemController ctrl = uiRoot.GetComponent<UIBackItemController>();
        foodMaterial = ctrl.ItemData as DProp;
        // Only key presence matters: with "kingEquipMod" present the reason is "equip", otherwise
        // "bag".
        if (FennoDexApplication.Instance.Variables.ContainsKey("kingEquipMod"))
        {
            type = "equip";
        }
        else
        {
            type = "bag"; 
        }
       
        // openDtail reads the foodMaterial and type fields, so both must be set before this call.
        openDtail();
    }

    void openDtail()
    {
        GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
        ev.Param.Add("uiName", "UIBackpackDetail-foodMetarial");
        ev.Param.Add("bundleName", "Global");
        Dictionary<string, object> param = new Dictionary<string, object>();
        IProp spec = FennoDexApplication.getSpecItem<IProp>(foodMaterial.RefId);
        param.Add("spec", spec);
        param.Add("reason", type);
        ev.Param.Add("param", param);
        EventManager.Instance.pushEvent(ev, FennoDexApplication.Instance.gameObject);
    }
}
