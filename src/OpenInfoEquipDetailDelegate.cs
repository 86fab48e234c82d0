/*
 * Opens "UIBackpackDetail-3" for equipment shown in the hero info view, with reason
 * "heroInfoEquip". The icon's isCanQh, isCanJL and isCanSX flags go in as "canQh", "canJL" and
 * "canSX". Clicks are ignored while the "isFriendHome" variable is true. The event goes to the
 * current scene's root, named by the scene plus "Root".
 */
using System.Collections.Generic;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class OpenInfoEquipDetailDelegate : FennoDex.Delegate.UIDelegate
{
    public UnityEngine.GameObject uiRoot;

    public void onClick(UnityEngine.GameObject obj)
    {
        // The value is unboxed directly to bool, so it must hold a bool whenever this runs.
        bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
        if(isFriendHome)
            return;
        UIEquipIconController ctrl = uiRoot.GetComponent<UIEquipIconController>();
        string scene = FennoDexApplication.Instance.Variables["current_scene"] as string;
        UnityEngine.GameObject root = FennoDexApplication.Instance.Variables[scene + "Root"] as UnityEngine.GameObject;

        GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
        ev.Param.Add("uiName", "UIBackpackDetail-3");
        ev.Param.Add("bundleName", "Global");

        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("spec", ctrl.equipData);
        param.Add("reason", "heroInfoEquip");
        param.Add("canQh", ctrl.isCanQh);
        param.Add("canJL", ctrl.isCanJL);
        param.Add("canSX", ctrl.isCanSX);
        ev.Param.Add("param", param);
        // When heroData is null, the "HeroInfoData" variable is left untouched and keeps whatever
        // value it had before.
        if(null != ctrl.heroData)
        {
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables , "HeroInfoData", ctrl.heroData);
        }
        EventManager.Instance.pushEvent(ev, root);
    }
}
