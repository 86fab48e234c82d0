/*
 * Shows the UIBackpackDetail-2 panel for the prop in a bag slot. It looks up the IProp spec by the
 * slot's RefId and passes it with reason "bag". Clicks on empty slots return before any event is
 * built.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;

public class OpenPropDetailDelegate : UIDelegate
{
    public GameObject uiRoot;
    public void onClick(GameObject obj)
    {

        UIBackItemController logic = uiRoot.GetComponent<UIBackItemController>();
        if (logic.ItemData == null)
        {

            return;
        }
        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
        evt.Param.Add("uiName", "UIBackpackDetail-2");
        evt.Param.Add("bundleName", "Global");

        // ItemData is treated as a DProp, so this delegate is meant for slots holding props, whose
        // RefId is read on the next line.
        DProp prop = logic.ItemData as DProp;
        IProp spec = FennoDexApplication.getSpecItem<IProp>(prop.RefId);
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("spec", spec);
        param.Add("reason", "bag");

        evt.Param.Add("param", param);
        EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
    }


}
