/*
 * Opens the hero info panel for the hero in a soul box head item when that item is clicked. It
 * pushes a Game.PopUI event for "UIHeroInfo_now" to the HomeRoot object. The event carries an
 * empty reason and "noOperation" set, and unlike the hotel variant it does not set fakeHeroes.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using System.Collections.Generic;
using UnityEngine;
public class HeroInfoForSoulBoxHeroDelegate : UIDelegate
{
    public UISoulBoxHeadItemController itemCtrl;
    public void onClick(GameObject obj)
    {
        string str = FennoDexApplication.Instance.Variables["current_scene"] as string;
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        // An item without hero data does nothing on click.
        if (this.itemCtrl.heroData != null)
        {
            GameObject variable = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
            GameEvent gameEvent = LuaUtil.createGameEvent("Game.PopUI");
            gameEvent.Param.Add("uiName", "UIHeroInfo_now");
            gameEvent.Param.Add("bundleName", "Global");
            dictionary["heroData"] = this.itemCtrl.heroData;
            dictionary["reason"] = string.Empty;
            dictionary["noOperation"] = true;
            gameEvent.Param.Add("param", dictionary);
            EventManager.Instance.pushEvent(gameEvent, variable);
        }
    }
}
