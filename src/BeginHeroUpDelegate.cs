/*
 * Sends a hero break request for the hero shown in the UIHeroUpController on uiRoot and applies
 * the server's reply. onClick caches that controller and the home screen's UIMainController in
 * fields. It posts an MHeroOperation with OpType HERO_BREAK, the hero id and the bag id, and shows
 * the waiting indicator. handleHttpMessage later reads those same fields, so it relies on onClick
 * having run first. The reply updates the stored hero, props, chips and profile, refreshes the
 * main UI's resource labels, hides the waiting indicator and pops UIHeroUp-2 with the new hero.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;
using com.model.thrift.game;


public class BeginHeroUpDelegate : UIDelegate
{

    public GameObject uiRoot;

    UIMainController mainCtrl;
    UIHeroUpController ctrl;
    public void onClick(GameObject obj)
    {
        ctrl = uiRoot.GetComponent<UIHeroUpController>();
        int oldQhlevel = ctrl.heroData.QhLevel;
        int oldLevel = ctrl.heroData.Level;

        GameObject homeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        HomeController homeCtrl = homeRoot.GetComponent<HomeController>();
        mainCtrl = homeCtrl.mainUIObject.GetComponent<UIMainController>();


        DBag bagData = FennoDexApplication.Instance.Variables["DBag"] as DBag;
        HttpRequest request = HttpRequest.createInstance(typeof(MHeroOperation));
        request.HandleMessage = handleHttpMessage;
        MHeroOperation message = request.RequestData as MHeroOperation;
        message.OpType = MHeroOperationConstants.HERO_BREAK;
        message.HeroId = ctrl.heroData.Id_I;
        message.BagId = bagData.Id_I;
        HttpTransport.Instance.post(request);
        // The waiting indicator stays up until handleHttpMessage hides it, after the response has
        // been applied.
        UIManager.waiting.show();
    }
    void handleHttpMessage(IRequest req)
    {
        MHeroOperation res = MessageUtil.getResponseData(req) as MHeroOperation;

        DHero newHero = res.ResHero;
        List<DChip> resChipList = res.ResChipList;
        DPlayerProfile profileData = res.ResPlayerProfile;
        if (newHero != null)
        {
            K0Util.instance.updatePlayerData("HeroList", newHero);
            // Replacing ctrl.heroData makes the open upgrade screen hold the server's returned
            // hero instead of the one it was opened with.
            ctrl.heroData = newHero;
        }
        if (res.ResPropList != null)
        {
            K0Util.instance.updatePlayerDataList("PropList", res.ResPropList);
        }

        if (resChipList != null) //  将武将碎片更新为0 则需要从内存中移除
        {
            K0Util.instance.updatePlayerDataList("HeroChipList", resChipList);
            for (int i = 0; i < resChipList.Count; i++)
            {
                if (resChipList[i].ChipNum == 0)
                {
                    K0Util.instance.removePlayerData("HeroChipList", resChipList[i]);
                }
            }
        }

        if (profileData != null)
        {
            K0Util.instance.updatePlayerData(profileData);
        }


        // These refreshes run after the profile is stored, so the labels show the values from this
        // response.
        mainCtrl.SetGoldAndDiamondAndFriend();
        mainCtrl.updateRes();

        K0Util.instance.checkMessageExtension(res);
        UIManager.waiting.hide();


        AudioManager.instance.playUiSound("heroBreach-1", this.gameObject, false);
        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
        evt.Param.Add("uiName", "UIHeroUp-2");
        evt.Param.Add("bundleName", "Home");
        // newHero is passed as given, so it is null here if the reply carried no hero.
        evt.Param.Add("param", newHero);
        EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
    }
}
