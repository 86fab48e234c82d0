/*
 * Buys a building slot with diamonds. onClick does nothing while a friend's home is shown. It
 * works out the slot index from the names of ancestor objects, then either posts an
 * MBuildingOperation UPDATEINFO with UseDiamond set or, if resource 1 is short, fires
 * Game.BuyField. homeCtrl is stored as a field in onClick and read by handleHttpMessage. The
 * handler applies the returned city, building and profile and refreshes the main UI.
 */
using UnityEngine;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Delegate;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.UI;
using com.message.thrift.city;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class BuyDelegate : UIDelegate
{
    public GameObject uiRoot;
    HomeController homeCtrl;
    public void onClick(GameObject obj)
    {
        // The unboxing cast throws if isFriendHome was never stored or does not hold a bool.
        bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
        if (isFriendHome) { return; }

        GameObject homeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        DCity cityData = FennoDexApplication.Instance.Variables["DCity"] as DCity;
        DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;

        UIBuildingInfoItemController ctrl = uiRoot.GetComponent<UIBuildingInfoItemController>();
        // The index is the clicked object's great-grandparent name plus 6 times one less than the
        // number named by this delegate's fourth ancestor. For example, 2 and 3 give 2 + 6 * 2 =
        // 14, which serves both as the price row and as BedId.
        int index = int.Parse(obj.transform.parent.parent.parent.name) + 6 * (int.Parse(transform.parent.parent.parent.parent.gameObject.name) - 1);
        homeCtrl = homeRoot.GetComponent<HomeController>();
        // SlotPriceList is two-dimensional; column 1 of the computed row is the price checked
        // against CurRes[1], and a balance exactly equal to the price passes.
        if (playerProfile.CurRes[1] - ctrl.buildingSpec.SlotPriceList[index, 1] >= 0)
        {
            HttpRequest request = HttpRequest.createInstance(typeof(MBuildingOperation));
            request.HandleMessage = handleHttpMessage;
            MBuildingOperation message = request.RequestData as MBuildingOperation;
            message.OpType = MBuildingOperationConstants.UPDATEINFO;
            message.BedId = index;
            message.UseDiamond = true;
            UIBuildingInfoItemController ctrl1 = uiRoot.GetComponent<UIBuildingInfoItemController>();
            UIBuildingInfoItemController ctrl2 = obj.transform.parent.parent.gameObject.GetComponent<UIBuildingInfoItemController>();
            message.BuildingId = ctrl1.data.buildingData.Id_I;
            message.CityId = homeCtrl.data.Id_I;

            HttpTransport.Instance.post(request);
            UIManager.waiting.show();
        }
        else
        {
            UIManager.waiting.hide();
            GameEvent evt = LuaUtil.createGameEvent("Game.BuyField");
            EventManager.Instance.pushEventAndExcute(evt, uiRoot);
        }

    }
    void handleHttpMessage(IRequest req)
    {
        MBuildingOperation res = MessageUtil.getResponseData(req) as MBuildingOperation;

        if (res.ResCity != null)
        {
            // updatePlayerData returns the stored city, which is handed to the home controller so
            // the scene uses the server's copy.
            DCity cityData = (DCity)K0Util.instance.updatePlayerData(res.ResCity);
            homeCtrl.setData(cityData);
        }
        UIMainController MainCtrl = homeCtrl.mainUIObject.GetComponent<UIMainController>();
        if (res.ResBuilding != null)
        {
            UIBuildingInfoItemController buidingCtrl = uiRoot.GetComponent<UIBuildingInfoItemController>();
            K0Util.instance.updatePlayerData("BuildingList", res.ResBuilding);
            K0Util.instance.updatePlayerData(res.ResCity);
            buidingCtrl.uiRoot = buidingCtrl.data;
            buidingCtrl.data.buildingInfo(res.ResBuilding);
            // The coin label is set from ResPlayerProfile before that profile is stored in the
            // block below.
            MainCtrl.updateCoinLabel(res.ResPlayerProfile);
        }
        if (res.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(res.ResPlayerProfile);
            MainCtrl.updateRes();
        }

        K0Util.instance.checkMessageExtension(res);
        UIManager.waiting.hide();
    }
}
