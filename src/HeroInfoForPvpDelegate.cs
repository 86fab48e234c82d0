/*
 * Opens the "UIHeroInfo_now" popup for the hero held by the attached prepare slot. It pushes a
 * "Game.PopUI" event to the stored "PvpSceneRoot" object, carrying the hero data, the slot index,
 * the slot's show list and a no-operation flag in one parameter dictionary.
 */
using System;
using System.Collections.Generic;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using UnityEngine;
using FennoDex.Application;
using FennoDex.UI;

public class HeroInfoForPvpDelegate : UIDelegate {

    public UIPvpPrepareItemController itemCtrl;
	public HeroInfoForPvpDelegate() : base()
	{

	}
	
	public void onClick(GameObject obj)
	{
        String reason = FennoDexApplication.Instance.Variables["current_scene"] as String;
		Dictionary<String,object> param = new Dictionary<String,object>();
        // A slot with no hero data ignores the click.
        if (itemCtrl.heroData != null)
        {
			
            GameObject parent = FennoDexApplication.Instance.Variables["PvpSceneRoot"] as GameObject;
            GameEvent e = LuaUtil.createGameEvent("Game.PopUI");
            e.Param.Add("uiName", "UIHeroInfo_now");
            e.Param.Add("bundleName", "Global");

            param["heroData"] = itemCtrl.heroData;
            param["reason"] = "backpack";
            param["index"] = itemCtrl.heroIndex;
            param["showList"] = itemCtrl.showList;
            // The no-operation flag is taken straight from isEnemy, so it is set exactly when the
            // slot belongs to the enemy side.
            param["noOperation"] = itemCtrl.isEnemy;
			
            e.Param.Add("param", param);
            EventManager.Instance.pushEvent(e, parent);
        }
	}
}
