/*
 * Starts the devour action for two heroes. It reads both heroes and the gold cost from the
 * UIHeroChipItemInController on uiRoot, then checks the player's level and first resource. It then
 * fires either a Game.DevourHero event carrying both heroes or a Game.BuyField event. The param
 * dictionary is a field, so the same instance is reused on every click and is attached to the
 * event before the hero entries are written into it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Util;

public class BeginDevourDelegate : UIDelegate
{
    public GameObject uiRoot;

    Dictionary<String, object> param = new Dictionary<String, object>();
    public void onClick(GameObject obj)
    {
        GameObject root = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        DCity cityData = FennoDexApplication.Instance.Variables["DCity"] as DCity;
        DPlayerProfile profileData = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;

        UIHeroChipItemInController heroChipItemCtrl = uiRoot.GetComponent<UIHeroChipItemInController>();

        int spGold = heroChipItemCtrl.constMoney;
        DHero heroData1 = heroChipItemCtrl.heroData1;
        DHero heroData2 = heroChipItemCtrl.heroData2;

        // With no second hero selected there is nothing to devour, so the click ends silently
        // without any dialog.
        if (heroData2 == null)
        {
            return;
        }

        // The first hero's Level must stay strictly below the player's Level_K; e.g. a player at
        // level 30 with heroData1 at level 30 gets the error dialog.
        if (profileData.Level_K <= heroData1.Level)
        {
            UIManager.Instance.popErrorDlg("ui.confirm.error.can.not.more.than.playerLevel");
            return;
        }

        // CurRes[0] is compared against constMoney; e.g. 500 on hand with a cost of 500 leaves 0
        // and passes, while a cost of 501 goes to the else branch.
        if (profileData.CurRes[0] - spGold >= 0)
        {
            GameObject executedObj = uiRoot;
            GameEvent evt = LuaUtil.createGameEvent("Game.DevourHero");
            evt.Param.Add("param", param);

            LuaUtil.setValueWithStringKeyToDictionary(param, "heroData1", heroData1);
            LuaUtil.setValueWithStringKeyToDictionary(param, "heroData2", heroData2);

            EventManager.Instance.pushEventAndExcute(evt, executedObj);
        }
        else
        {
            // When short of the resource, Game.BuyField is pushed from uiRoot instead of showing
            // an error dialog.
            GameEvent evt = LuaUtil.createGameEvent("Game.BuyField");
            EventManager.Instance.pushEventAndExcute(evt, uiRoot);
        }

    }
}
