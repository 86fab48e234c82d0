/*
 * Opens the "UIBackpackDetail-food-new" popup for a food item in the backpack. onClick stores the
 * slot's DFood in the food field, then passes the backpack's bag type and table item controller to
 * openDtail. openDtail looks up the IFood spec by the food's RefId and sends the spec, the bag
 * type as "reason" and the controller as "tableItemCtr" to the application object.
 */
using System.Collections.Generic;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Util;
using UnityEngine;

public class OpenFoodDelegate : FennoDex.Delegate.UIDelegate
{

    public UnityEngine.GameObject uiRoot;
    DFood food;
    public void onClick(UnityEngine.GameObject obj)
    {
        UIBackItemController ctrl = uiRoot.GetComponent<UIBackItemController>();
        food = ctrl.ItemData as DFood;
        openDtail(ctrl.backpackCtrl.getBagType(), ctrl.backpackCtrl.getTableItemCtrl());
    }

    /// <summary>
    /// tableItemCtrl defaults to null when omitted; the "tableItemCtr" key is added even then,
    /// holding null.
    /// </summary>
    void openDtail(string type ,  UITableItemController tableItemCtrl = null)
    {
        GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
        ev.Param.Add("uiName", "UIBackpackDetail-food-new");
        ev.Param.Add("bundleName", "Global");         
        Dictionary<string, object> param = new Dictionary<string, object>();
        IFood spec = FennoDexApplication.getSpecItem<IFood>(food.RefId);
        param.Add("foodInfo", spec);
        param.Add("reason", type);
        param.Add("tableItemCtr", tableItemCtrl);
        ev.Param.Add("param", param);
        EventManager.Instance.pushEvent(ev, FennoDexApplication.Instance.gameObject);
    }
}
