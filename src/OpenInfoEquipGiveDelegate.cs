/*
 * Opens the "UIEquipReplace" popup from the Global bundle for the equipment held by the
 * UIEquipDetailController on uiRoot. equipData is passed directly as the event's "param". The
 * event is pushed onto the current scene's root, the variable named by the scene name plus "Root".
 */
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class OpenInfoEquipGiveDelegate : FennoDex.Delegate.UIDelegate
{
    public UnityEngine.GameObject uiRoot;
    public void onClick(UnityEngine.GameObject obj)
    {
        UIEquipDetailController ctrl = uiRoot.GetComponent<UIEquipDetailController>();
        string scene = FennoDexApplication.Instance.Variables["current_scene"] as string;
        UnityEngine.GameObject root = FennoDexApplication.Instance.Variables[scene + "Root"] as UnityEngine.GameObject;
        GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
        ev.Param.Add("uiName", "UIEquipReplace");
        ev.Param.Add("bundleName", "Global");
        ev.Param.Add("param", ctrl.equipData);
        EventManager.Instance.pushEvent(ev, root);

    }
}
