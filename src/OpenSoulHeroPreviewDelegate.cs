/*
 * Opens the UIPubHeroSummonPreview panel from the Home bundle and always sends the event to the
 * "HomeRoot" object, whatever the current scene is. It passes a copy of List0 from soul box spec
 * "1" as "previewList", and uiRoot's name as "uiRootName".
 */
using UnityEngine;
using FennoDex.Delegate;
using com.model.bean.game.spec;
using System.Collections.Generic;
using FennoDex.UI;
using com.model.thrift.game;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;

public class OpenSoulHeroPreviewDelegate : UIDelegate
{
	public GameObject uiRoot;
    /// <summary>
    /// This is refreshed from uiRoot on every click before it is used.
    /// </summary>
    private string rootName;
	
	public void onClick(GameObject obj)
	{
        rootName = uiRoot.name;
       
        ISoulBox soulInfo = FennoDexApplication.getSpecItem<ISoulBox>("1");
        // The list is copied so the panel receives its own List<string> rather than the spec's
        // collection.
        List<string> idList0 = new List<string>(soulInfo.List0);
        
        GameObject currentRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;       
        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
        evt.Param.Add("uiName", "UIPubHeroSummonPreview");
        evt.Param.Add("bundleName", "Home");

        Dictionary<string, object> ui = new Dictionary<string, object>();
        ui.Add("previewList", idList0);
        ui.Add("uiRootName", rootName);
        evt.Param.Add("param", ui);
        EventManager.Instance.pushEvent(evt, currentRoot);
    }
}
