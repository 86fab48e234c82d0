/*
 * Composes a hero from its chips unless the player already has that hero. onClick compares the
 * chip's RefId with every hero in the HeroList and HeroBagList variables and posts a HERO_CHIP
 * operation only if none matches; otherwise it fires Game.HaveSameHero on rootCtrl.
 * handleHttpMessage stores the new hero in the hero bag list, along with the bag profile and the
 * chip, and removes the chip when its count is zero. It then applies the player profile and pushes
 * a Game.PopUI event that shows UIHeroChipCompound with the new hero in a one-element list.
 */
using System;
using System.Collections.Generic;
using com.model.thrift.game;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Event;
using UnityEngine;

public class ComposeHeroChipDelegate : UIDelegate
{
    public GameObject rootCtrl;

    /// <summary>
    /// Becomes true when either scan in onClick finds a hero with the chip's RefId.
    /// </summary>
    private bool isHaveSameHero = false;

    /// <summary>
    /// Hero returned by the server, wrapped in a list for the popup UI.
    /// </summary>
    private DHero resHero;

    public void onClick(GameObject obj)
    {
        UIHeroChipSyntheticController heroChipSynCtrl = rootCtrl.GetComponent<UIHeroChipSyntheticController>();
        string refId = heroChipSynCtrl.chipData.RefId;
        DBag bag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
        List<DHero> heroBags = FennoDexApplication.Instance.Variables["HeroBagList"] as List<DHero>;
        List<DHero> heroLists = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
        GameObject homeRootObj = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        HomeController homeCtrl = homeRootObj.GetComponent<HomeController>();
        // Either list may be absent from the variables; a null list is skipped. The loop stops at
        // the first match.
        if(heroLists != null)
        {
            for (int i = 0; i < heroLists.Count; i++)
            {
                if (refId.Equals(heroLists[i].RefId))
                {
                    isHaveSameHero = true;
                }
                if (isHaveSameHero)
                {
                    break;
                }
            }
        }
        // The bag list is scanned after the owned list. If the first scan already matched, this
        // loop breaks on its first iteration.
        if(heroBags != null)
        {
            for(int i=0; i<heroBags.Count; i++)
            {
                if (refId.Equals(heroBags[i].RefId))
                {
                    isHaveSameHero = true;
                }
                if (isHaveSameHero)
                {
                    break;
                }
            }
        } 
        if (!isHaveSameHero)
        {
            HttpRequest req = HttpRequest.createInstance(typeof(MChipOperation));
            req.HandleMessage = handleHttpMessage;
            MChipOperation chipMessage = req.RequestData as MChipOperation;
            chipMessage.Id = heroChipSynCtrl.chipData.Id_I;
            chipMessage.OpType = MChipOperationConstants.HERO_CHIP;
            chipMessage.CityId = homeCtrl.data.Id_I;
            chipMessage.BagId = bag.Id_I;
            HttpTransport.Instance.post(req);

            UIManager.waiting.show();
        }
        else
        {
            GameEvent evt = LuaUtil.createGameEvent("Game.HaveSameHero");
            EventManager.Instance.pushEventAndExcute(evt, rootCtrl);
        } 
    }

	private void handleHttpMessage(IRequest req)
    {
        MChipOperation chipMessage = MessageUtil.getResponseData(req) as MChipOperation;
        DChip resChip = chipMessage.ResChip;
        resHero = chipMessage.ResHero;
        K0Util.instance.updatePlayerData("HeroBagList", resHero);
        K0Util.instance.updatePlayerData(chipMessage.BagProfile);
        // A chip whose count reaches zero is removed from the list instead of being updated.
        if(resChip.ChipNum == 0)
        {
            K0Util.instance.removePlayerData("HeroChipList", resChip);
        }
        else
        {
            K0Util.instance.updatePlayerData("HeroChipList", resChip);
        }
        GameObject homeRootObj = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        HomeController homeCtrl = homeRootObj.GetComponent<HomeController>();
        UIMainController uiMain = homeCtrl.mainUIObject.GetComponent<UIMainController>();
        if (chipMessage.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(chipMessage.ResPlayerProfile);
            uiMain.updateRes();
        }
        K0Util.instance.checkMessageExtension(chipMessage);

        string currSceneName = FennoDexApplication.Instance.Variables["current_scene"] as string;
        // The popup goes to the root of the current scene, found by appending Root to the
        // current_scene value.
        GameObject sceneRoot = FennoDexApplication.Instance.Variables[currSceneName+"Root"] as GameObject;
        List<DHero> heroList = new List<DHero>();
        heroList.Add(resHero);
        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
        evt.Param.Add("uiName", "UIHeroChipCompound");
        evt.Param.Add("bundleName", "Home");
        evt.Param.Add("param", heroList);
        EventManager.Instance.pushEvent(evt, sceneRoot);
        // The waiting indicator is hidden only after the popup event has been pushed.
        UIManager.waiting.hide();
    }
}
