/*
 * Opens the "UIEquipGive" popup from the Global bundle for the equipment held by the
 * UIEquipDetailController on uiRoot. The equipData object itself is the event's "param", with no
 * wrapping dictionary. The event goes to the current scene's root, looked up as the scene name
 * plus "Root".
 */
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class OpenEquipGiveDelegate : FennoDex.Delegate.UIDelegate
{
    public UnityEngine.GameObject uiRoot;
    public void onClick(UnityEngine.GameObject obj)
    {
        UIEquipDetailController ctrl = uiRoot.GetComponent<UIEquipDetailController>();
        string scene = FennoDexApplication.Instance.Variables["current_scene"] as string;
        UnityEngine.GameObject root = FennoDexApplication.Instance.Variables[scene + "Root"] as UnityEngine.GameObject;
        GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
        ev.Param.Add("uiName", "UIEquipGive");
        ev.Param.Add("bundleName", "Global");
        ev.Param.Add("param", ctrl.equipData);
        EventManager.Instance.pushEvent(ev, root);

    }
}
