/*
 * Creates a new building, or rebuilds a selected one, with a chosen option, then updates the home
 * scene from the server reply. onClick takes the option from the name of the clicked object's
 * parent and the building ref id from the create-building controller that the choose controller
 * passes on. It picks REBUILD when a SelectedBuilding variable exists and CREATE otherwise. The
 * isRebuild field carries that choice to handleHttpMessage, which stores the building, city and
 * any hero list, updates or creates the building, sends a statistics event, applies the profile
 * and closes all UI.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using com.message.thrift.city;
using com.model.thrift.game;
using UnityEngine;
using com.model.bean.game.spec;
using System.Collections.Generic;

public class CreateBuildingDelegate : UIDelegate
{
    public GameObject myRoot;

    /// <summary>
    /// Set in onClick when a SelectedBuilding variable is present; the handler reads it to update
    /// the existing building instead of creating a new one.
    /// </summary>
    private bool isRebuild;

    private GameObject root;

    public void onClick(GameObject obj)
    {
        // The parent's name must be a number; it is parsed and lowered by one, so a parent named 2
        // sends Choice 1, and a non-numeric name makes int.Parse throw.
        string choice = obj.transform.parent.gameObject.name;

        UIChooseBuffController chooseCtrl = myRoot.GetComponent<UIChooseBuffController>();

        HttpRequest req = HttpRequest.createInstance(typeof(MBuildingOperation));
        req.HandleMessage = handleHttpMessage;

        // The waiting indicator is shown before the request is filled in and hidden at the end of
        // the handler.
        UIManager.waiting.show();

        MBuildingOperation bdMessage = req.RequestData as MBuildingOperation;

        object selectedBd = null;

        // The presence of the key decides a rebuild, not its value. The stored value must be a
        // DBuilding because it is cast directly.
        if (FennoDexApplication.Instance.Variables.TryGetValue("SelectedBuilding", out selectedBd))
        {
            DBuilding oldBd = (DBuilding) selectedBd;
            isRebuild = true;
            UICreateBuildingController uiCreateBuildCtrl = chooseCtrl.transData as UICreateBuildingController;
            string objClick = uiCreateBuildCtrl.objClick.name;

            DCity cityData = FennoDexApplication.Instance.Variables["DCity"] as DCity;

            bdMessage.BuildingRefId = objClick;
            bdMessage.OpType = MBuildingOperationConstants.REBUILD;
            bdMessage.CityId = cityData.Id_I;
            bdMessage.Choice = int.Parse(choice)-1;
            bdMessage.BuildingId = oldBd.Id_I;
        }
        else
        {
            UICreateBuildingController uiCreateBuildCtrl = chooseCtrl.transData as UICreateBuildingController;
            string objClick = uiCreateBuildCtrl.objClick.name;

            DCity cityData = FennoDexApplication.Instance.Variables["DCity"] as DCity;

            bdMessage.BuildingRefId = objClick;
            bdMessage.OpType = MBuildingOperationConstants.CREATE;
            bdMessage.CityId = cityData.Id_I;
            bdMessage.Choice = int.Parse(choice) - 1;

        }

        HttpTransport.Instance.post(req);
    }

    private void handleHttpMessage(IRequest req)
    {
        MBuildingOperation bdMessage = MessageUtil.getResponseData(req) as MBuildingOperation;
        DBuilding resBd = bdMessage.ResBuilding;
        DCity resCity = bdMessage.ResCity;

        GameObject homeRootObj = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        HomeController homeCtrl = homeRootObj.GetComponent<HomeController>();

        // The update calls return the stored objects, and these are used below in place of the raw
        // reply objects.
        DBuilding bd = K0Util.instance.updatePlayerData("BuildingList", resBd) as DBuilding;
        DCity city = K0Util.instance.updatePlayerData(resCity) as DCity;

        List<DHero> heroBag = bdMessage.HeroBagList;
        if(heroBag != null){
            // The returned hero bag list is stored under the HeroList key.
            K0Util.instance.updatePlayerDataList("HeroList", heroBag);
        }


        if (isRebuild)
        {
            homeCtrl.updateBuilding(bd);
            // Both paths re-adjust buildings with HC_CREATE after the building changes.
            homeCtrl.adjustBuilding((int)HomeController.createType.HC_CREATE);

        }
        else
        {
            homeCtrl.createBuilding(bd);
            homeCtrl.adjustBuilding((int)HomeController.createType.HC_CREATE);
        }
        homeCtrl.setData(city);
        K0Util.instance.checkMessageExtension(bdMessage);

        //打点
        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("buildId", resBd.RefId);
        TELROLIX.Native.GameDataStatistics.onEvent(TELROLIX.Native.GameDataStatistics.EVENTID_CREATE_BUILDING, data);

        GameObject homeRootObj1 = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        HomeController homeCtrl1 = homeRootObj1.GetComponent<HomeController>();
        UIMainController uiMain = homeCtrl1.mainUIObject.GetComponent<UIMainController>();
        uiMain.SetGoldAndDiamondAndFriend();
        if (bdMessage.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(bdMessage.ResPlayerProfile);
            uiMain.updateRes();
        }
        
        // All UI is popped before the waiting indicator is hidden.
        UIManager.Instance.popAllUI();
        UIManager.waiting.hide();
    }
}
