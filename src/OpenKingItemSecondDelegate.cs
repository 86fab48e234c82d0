/*
 * Opens the second equipment-replace panel and passes it the equipData of the
 * UIKingEquipReplaceItemController on uiRoot. The pop-up event is sent to the current scene's root
 * object, which is looked up from "current_scene" plus "Root".
 */
using UnityEngine;
using FennoDex.Delegate;

using FennoDex.Application;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Network;

using com.message.thrift.city;

using com.model.bean.game.spec;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;

using com.model.thrift.game;

public class OpenKingItemSecondDelegate : UIDelegate
{
    /// <summary>
    /// This object must carry a UIKingEquipReplaceItemController, because its equipData becomes the
    /// panel parameter.
    /// </summary>
    public GameObject uiRoot;

    public void onClick(GameObject obj)
    {
         UIKingEquipReplaceItemController logic = uiRoot.GetComponent<UIKingEquipReplaceItemController>();

        string current = FennoDexApplication.Instance.Variables["current_scene"] as string;
        GameObject currentRoot = FennoDexApplication.Instance.Variables[current + "Root"] as GameObject;
        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");


        evt.Param.Add("uiName", "UIKingEquipReplaceItem2");
        evt.Param.Add("bundleName", "Home");       
        evt.Param.Add("param", logic.equipData);


       
        EventManager.Instance.pushEvent(evt, currentRoot);

    }
   
}
