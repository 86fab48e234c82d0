/*
 * Opens "UIBackpackDetail-3" for the equipment shown in an equip icon, with reason "equipUp". The
 * event goes to the root object of the current scene, found by appending "Root" to the
 * "current_scene" variable, so scene "Home" uses the "HomeRoot" variable. equipData is passed as
 * it is, with no spec lookup.
 */
using System.Collections.Generic;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class OpenEquipDetailOnQhDelegate : FennoDex.Delegate.UIDelegate
{
    public UnityEngine.GameObject uiRoot;
    public void onClick(UnityEngine.GameObject obj)
    {
        UIEquipIconController ctrl = uiRoot.GetComponent<UIEquipIconController>();
        string scene = FennoDexApplication.Instance.Variables["current_scene"] as string;
        UnityEngine.GameObject root = FennoDexApplication.Instance.Variables[scene + "Root"] as UnityEngine.GameObject;
        GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
        ev.Param.Add("uiName", "UIBackpackDetail-3");
        ev.Param.Add("bundleName", "Global");

        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("spec", ctrl.equipData);
        param.Add("reason", "equipUp");
    
        ev.Param.Add("param", param);
        EventManager.Instance.pushEvent(ev, root);
    }
}
