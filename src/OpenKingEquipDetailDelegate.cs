/*
 * Opens "UIKingDetailInfo-1" for a king equipment slot. The equipSpec of the
 * UIKingEquipItemController on uiRoot is sent as "equipInfo", with "openType" fixed to "king". The
 * event is pushed onto the application object, not a scene root.
 */
using System.Collections.Generic;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class OpenKingEquipDetailDelegate : FennoDex.Delegate.UIDelegate
{
    public UnityEngine.GameObject uiRoot;
    public void onClick(UnityEngine.GameObject obj)
    {
        UIKingEquipItemController ctrl = uiRoot.GetComponent<UIKingEquipItemController>();
        GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
        ev.Param.Add("uiName", "UIKingDetailInfo-1");
        ev.Param.Add("bundleName", "Global");
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("equipInfo", ctrl.equipSpec);
        param.Add("openType", "king");
        ev.Param.Add("param", param);
        EventManager.Instance.pushEvent(ev, FennoDexApplication.Instance.gameObject);
    }
}
