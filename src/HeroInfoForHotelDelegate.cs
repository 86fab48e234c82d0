/*
 * Opens the hero info panel for a hero in a summon preview item when that item is clicked. The
 * hero comes from the item controller's getHeroData. It is sent in a Game.PopUI event to the
 * HomeRoot object with an empty reason, with "noOperation" and "fakeHeroes" both set.
 */
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using System.Collections.Generic;
using UnityEngine;
public class HeroInfoForHotelDelegate : UIDelegate
{
    public UIPubHeroSummonPreviewItemController itemCtrl;
    public void onClick(GameObject obj)
    {
        string str = FennoDexApplication.Instance.Variables["current_scene"] as string;
        DHero dHero = this.itemCtrl.getHeroData();
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        // A preview item without a hero opens nothing.
        if (dHero != null)
        {
            GameObject variable = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
            GameEvent gameEvent = LuaUtil.createGameEvent("Game.PopUI");
            gameEvent.Param.Add("uiName", "UIHeroInfo_now");
            gameEvent.Param.Add("bundleName", "Global");
            dictionary["heroData"] = dHero;
            dictionary["reason"] = string.Empty;
            // The info panel's arrow delegates read noOperation and hide their buttons when it is
            // set, so no paging is offered here.
            dictionary["noOperation"] = true;
            dictionary["fakeHeroes"] = true;
            gameEvent.Param.Add("param", dictionary);
            EventManager.Instance.pushEvent(gameEvent, variable);
        }
    }
}
