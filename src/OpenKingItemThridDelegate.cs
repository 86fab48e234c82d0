/*
 * Opens the third equipment-replace panel for an equipment icon. It copies equipData from the
 * UIKingEquipReplaceItemController four levels above uiRoot into the icon controller's equipData2.
 * It then passes that icon controller, rather than the raw data, as the panel parameter.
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

public class OpenKingItemThridDelegate : UIDelegate
{
    public GameObject uiRoot;
   
    //点击事件
	public void onClick(GameObject obj)
	{
        UIKingEquipIconController equipIcon = uiRoot.GetComponent<UIKingEquipIconController>();
        // This depends on the scene hierarchy: the replace-item controller must sit on the object
        // four parents above uiRoot.
        UIKingEquipReplaceItemController logic = uiRoot.transform.parent.parent.parent.parent.gameObject.GetComponent<UIKingEquipReplaceItemController>();
        // The copy happens before the event is pushed, so the icon passed to the panel already
        // holds equipData2.
        equipIcon.equipData2 = logic.equipData;


        string current = FennoDexApplication.Instance.Variables["current_scene"] as string;
        GameObject currentRoot = FennoDexApplication.Instance.Variables[current + "Root"] as GameObject;
        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");


        evt.Param.Add("uiName", "UIKingEquipReplaceItem3");
        evt.Param.Add("bundleName", "Home");
        evt.Param.Add("param", equipIcon);
            

        EventManager.Instance.pushEvent(evt, currentRoot);
       
	}
   
   
}
