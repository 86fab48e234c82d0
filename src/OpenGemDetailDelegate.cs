/*
 * Opens the "UIBackpackDetail-1" popup for a gem in a backpack slot, with reason "bag". An empty
 * slot, where ItemData is null, is ignored. Otherwise the item is treated as a DGem, its IGem spec
 * is looked up by RefId, and the event is pushed onto the current scene's root, named by the scene
 * plus "Root".
 */
using System.Collections.Generic;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class OpenGemDetailDelegate : FennoDex.Delegate.UIDelegate
{
    public GameObject uiRoot;
    public void onClick(GameObject obj)
    {
        UIBackItemController ctrl = uiRoot.GetComponent<UIBackItemController>();
        if(null == ctrl.ItemData)
        {
            return;
        }
        string scene = FennoDexApplication.Instance.Variables["current_scene"] as string;
        GameObject root = FennoDexApplication.Instance.Variables[scene + "Root"] as GameObject;
        GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
        ev.Param.Add("uiName", "UIBackpackDetail-1");
        ev.Param.Add("bundleName", "Global");
        DGem item = ctrl.ItemData as DGem;
        IGem spec = FennoDexApplication.getSpecItem<IGem>(item.RefId);
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("spec", spec);
        param.Add("reason", "bag");
        ev.Param.Add("param", param);
        EventManager.Instance.pushEvent(ev, root);
    }
}
