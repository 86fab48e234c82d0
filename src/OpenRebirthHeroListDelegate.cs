/*
 * Opens the UIBagHeroList panel for rebirth only when the current scene is exactly "Home", and
 * does nothing in any other scene. Before pushing the event, it sets "heroList_click_type" to
 * "RebirthHeroList". Afterwards it saves the bag's NewHero value under the "ui-hero-mark"
 * preference and refreshes the main hero icon.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Delegate;
using com.model.thrift.game;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;

public class OpenRebirthHeroListDelegate : UIDelegate
{
	public void onClick(GameObject obj)
	{
        string current = FennoDexApplication.Instance.Variables["current_scene"] as string;
        Dictionary<string, object> ui = new Dictionary<string, object>();
        if (current == "Home")
        {

            GameObject currentRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
            GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
            evt.Param.Add("uiName", "UIBagHeroList");
            evt.Param.Add("bundleName", "Global");
            // This is written before pushEvent, so the value is already present when the pop-up
            // event is dispatched.
            FennoDex.Util.LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "heroList_click_type", "RebirthHeroList");

            EventManager.Instance.pushEvent(evt, currentRoot);           
            DBag dbag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
            // The bag's NewHero value is cast to int because PlayerPrefs stores only int values
            // here.
            PlayerPrefs.SetInt("ui-hero-mark", (int)dbag.NewHero);
            UIMainController.Instance.updateHeroIcon();
        }	
        
	}
    
}
