/*
 * Upgrades the building shown in uiCtrl after a cost check and a confirmation dialog. The branch
 * taken depends on the runtime type of uiCtrl.buildingCtrl. A FoodCityController sends
 * MFoodCityOperation FOODCITY_UPGRADE, a BuildingController sends MBuildingOperation UPGRADE for
 * its building in the current city, and any other type does nothing. The request is built and
 * posted only inside the confirm callback, so nothing is sent unless that callback runs. Each
 * handler stores the returned data, refreshes the main UI, pops one UI level and hides the waiting
 * indicator.
 */
using UnityEngine;
using System;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using com.message.thrift.city;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class BuildingUpgradeDelegate : UIDelegate
{
    public UIBuildingupController uiCtrl;
    public void onClick(GameObject obj)
    {
        DPlayerProfile profileData = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        if (uiCtrl.buildingCtrl is FoodCityController)
        {
            DFoodCity foodCityData = FennoDexApplication.Instance.Variables["DFoodCity"] as DFoodCity;
            IFoodBuilding foodCitySpec = FennoDexApplication.getSpecItem<IFoodBuilding>(foodCityData.BuildingId);

            // BuildPrice is a string split on 'X', with element 1 as the amount; e.g. a value such
            // as r1X200 gives 200, which is checked against CurRes[1]. A price with no 'X' throws
            // here.
            int needGold = int.Parse(foodCitySpec.BuildPrice.Split('X')[1]);
            if (profileData.CurRes[1] < needGold)
            {
                UIManager.Instance.popErrorDlg("ui.buy.noenough.r1");
                return;
            }

            UIManager.Instance.popConfirmDlg("ui.confirm.name.upgradeBuilding", delegate
            {
                HttpRequest request = HttpRequest.createInstance(typeof(MFoodCityOperation));
                request.HandleMessage = handleFoodCityMessage;
                MFoodCityOperation message = request.RequestData as MFoodCityOperation;
                message.OpType = MFoodCityOperationConstants.FOODCITY_UPGRADE;
                HttpTransport.Instance.post(request);
                UIManager.waiting.show();
            }
            , null, "CommonConfirm-2"
            );
        }
        else if (uiCtrl.buildingCtrl is BuildingController)
        {
            // The regular building's cost is nextBuildingInfo.BuildPrice[0] against CurRes[0];
            // only a negative difference fails, so spending exactly all of it is allowed.
            if (profileData.CurRes[0] - uiCtrl.nextBuildingInfo.BuildPrice[0] < 0)
            {
                UIManager.Instance.popErrorDlg("ui.buy.equip.no.enough.money");
                return;
            }

            UIManager.Instance.popConfirmDlg("ui.confirm.name.upgradeBuilding", delegate
            {
                BuildingController ctrl = uiCtrl.buildingCtrl as BuildingController;
                DCity cityData = FennoDexApplication.Instance.Variables["DCity"] as DCity;
                HttpRequest request = HttpRequest.createInstance(typeof(MBuildingOperation));
                request.HandleMessage = handleHeroBuildingMessage;
                MBuildingOperation message = request.RequestData as MBuildingOperation;
                message.OpType = MBuildingOperationConstants.UPGRADE;
                message.CityId = cityData.Id_I;
                message.BuildingId = ctrl.data.Id_I;
                HttpTransport.Instance.post(request);
                UIManager.waiting.show();
            }, null, "CommonConfirm-2"
            );
        }
    }
    void handleFoodCityMessage(IRequest req)
    {
        MFoodCityOperation res = MessageUtil.getResponseData(req) as MFoodCityOperation;
        // The food city reply is applied without null checks, so PlayerProfile, ResFoodCity and
        // ResPropList are expected in every response.
        K0Util.instance.updatePlayerData(res.PlayerProfile);
        K0Util.instance.updatePlayerData(res.ResFoodCity);
        K0Util.instance.updatePlayerDataList("PropList", res.ResPropList);
        UIMainController.Instance.updateRes();

        K0Util.instance.checkMessageExtension(res);
        // The building controller is given the server's food city, so the view matches the reply
        // rather than the pre-upgrade data.
        uiCtrl.buildingCtrl.setData(res.ResFoodCity);

        UIManager.Instance.popUI(1, true);
        UIManager.waiting.hide();
    }
    void handleHeroBuildingMessage(IRequest req)
    {
        MBuildingOperation res = MessageUtil.getResponseData(req) as MBuildingOperation;
        DBuilding buildingData = res.ResBuilding;
        DCity cityData = res.ResCity;
        if (res.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(res.ResPlayerProfile);
            UIMainController.Instance.updateRes();
        }
        if (buildingData != null)
        {
            K0Util.instance.updatePlayerData("BuildingList", buildingData);
            // The scene controller comes from the SceneCtrl variable; the updated building is
            // applied to it, then adjustBuilding(0) is called.
            HomeController ctrl = FennoDexApplication.Instance.Variables["SceneCtrl"] as HomeController;
            ctrl.updateBuilding(buildingData);
            ctrl.adjustBuilding(0);
        }
        
        if (res.HeroBagList != null)
        {
            K0Util.instance.updatePlayerDataList("HeroList", res.HeroBagList);
        }
        
        if (res.ResBag != null)
        {
            K0Util.instance.updatePlayerData(res.ResBag);
        }
        if (res.ResPropList != null)
        {
            K0Util.instance.updatePlayerDataList("PropList", res.ResPropList);
        }

        if (res.ResRemovePropList != null)
        {
            // Props listed for removal are taken out one by one after the returned props have been
            // stored.
            for (int i = 0; i < res.ResRemovePropList.Count; i++)
            {
                K0Util.instance.removePlayerData("PropList", res.ResRemovePropList[i]);
            }
        }
        // The gold, diamond and friend display is refreshed only when the reply includes a city.
        if (cityData != null)
        {
            UIMainController.Instance.SetGoldAndDiamondAndFriend();
        }
        

        K0Util.instance.checkMessageExtension(res);
        // This runs after all data is applied, closing one UI level just as the food city handler
        // does.
        UIManager.Instance.popUI(1, true);
        UIManager.waiting.hide();
    }
}
