/*
 * Opens the UIKingName panel in name-saving mode. It passes a dictionary with type
 * "save_king_name" and the sex choice read from the UIKingSelectController on uiRoot.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.Network;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Application;
using com.model.thrift.game;
using com.message.thrift.city;

public class OpenKingdomNameDelegate : UIDelegate
{
    public GameObject uiRoot;
    public void onClick(GameObject obj)
    {
        UIKingSelectController uiRootCtrl = uiRoot.GetComponent<UIKingSelectController>();
       
        string current = FennoDexApplication.Instance.Variables["current_scene"] as string;
        GameObject currentRoot = FennoDexApplication.Instance.Variables[current + "Root"] as GameObject;
        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
        evt.Param.Add("uiName", "UIKingName");
        evt.Param.Add("bundleName", "Global");

        Dictionary<string,object> ui=new Dictionary<string,object>();
        ui.Add("type", "save_king_name");
        // chooseNum is read when the click happens, so the panel gets whatever choice the
        // selection screen holds at that moment.
        ui.Add("sex", uiRootCtrl.chooseNum);

        evt.Param.Add("param", ui);
        EventManager.Instance.pushEvent(evt, currentRoot);
    }
}
