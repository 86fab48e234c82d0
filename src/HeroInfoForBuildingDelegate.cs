/*
 * Opens the hero info panel for the hero shown in a building info item when that item is clicked.
 * The hero, the list to page through and the hero's index are read from the
 * UIBuildingInfoItemController on the grandparent object. They are packed into a parameter
 * dictionary with reason "building" and pushed as a Game.PopUI event for "UIHeroInfo_now" at the
 * HomeRoot object.
 */
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using System;
using System.Collections.Generic;
using UnityEngine;
public class HeroInfoForBuildingDelegate : UIDelegate
{
    private UnityEngine.Object curScene;
    public void onClick(GameObject obj)
    {
        // The controller is expected two levels up the hierarchy; if it is absent, reading
        // heroData below throws.
        UIBuildingInfoItemController component = base.transform.parent.parent.gameObject.GetComponent<UIBuildingInfoItemController>();
        object obj2 = null;
        if (FennoDexApplication.Instance.Variables.TryGetValue("current_scene", out obj2))
        {
            string text = obj2 as string;
        }
        // An item with no hero opens nothing.
        if (component.heroData != null)
        {
            GameObject variable = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            GameEvent gameEvent = LuaUtil.createGameEvent("Game.PopUI");
            LuaUtil.setGameEventParam(gameEvent, "uiName", "UIHeroInfo_now");
            LuaUtil.setGameEventParam(gameEvent, "bundleName", "Global");
            dictionary.Add("heroData", component.heroData);
            dictionary.Add("reason", "building");
            dictionary.Add("showList", component.showList);
            dictionary.Add("index", component.heroIndex);
            // Stores the item's data in the shared variables under this exact key before the event
            // is pushed.
            LuaUtil.setValueWithKeyToDictionary<string>(FennoDexApplication.Instance.Variables, "current_buidingInfoCtrl", component.data);
            LuaUtil.setGameEventParam(gameEvent, "param", dictionary);
            EventManager.Instance.pushEvent(gameEvent, variable);
        }
    }
}
