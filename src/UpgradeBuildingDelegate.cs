/*
 * Sends a building-upgrade request for the building whose info panel is open, then applies the
 * result. onClick shows the waiting indicator, gets the panel controller from rootCtrl on first
 * use, and takes the BuildingController passed in its transData for the building id.
 * handleHttpMessage merges the returned building, and the city when present, into the player-data
 * cache. It then updates the home scene and closes every UI.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;

using FennoDex.UI;
using com.model.thrift.game;
using com.message.thrift.city;

using FennoDex.Util;


public class UpgradeBuildingDelegate : UIDelegate {


    private UIBuildingInfoController ctrl;
    public GameObject rootCtrl;
    public void onClick(GameObject obj){


		UIManager.waiting.show();



        // Looked up once and reused on later clicks.
        if (ctrl==null)
        {
            ctrl = rootCtrl.GetComponent<UIBuildingInfoController>();
        }



        //到后台查询数据

        //向服务器发送请求
        HttpRequest request = HttpRequest.createInstance(typeof(MBuildingOperation));
        request.HandleMessage = handleHttpMessage;
        MBuildingOperation rdata=request.RequestData as MBuildingOperation;

        object upgrade = null;
        DCity city = FennoDexApplication.Instance.Variables["DCity"] as DCity;
        rdata.OpType = MBuildingOperationConstants.UPGRADE;
        rdata.CityId = city.Id_I;
		BuildingController buildingCtrl=ctrl.transData as BuildingController;
        rdata.BuildingId = buildingCtrl.data.Id_I;


        HttpTransport.Instance.post(request);
    }


    /// <summary>
    /// 处理消息
    /// </summary>
    /// <param name="req"></param>
    private void handleHttpMessage(IRequest req) {
        MBuildingOperation responseData = MessageUtil.getResponseData(req) as MBuildingOperation;
        DBuilding tdata = responseData.ResBuilding;

        GameObject uiRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        HomeController controller = uiRoot.GetComponent<HomeController>();
        DBuilding building=(DBuilding)K0Util.instance.updatePlayerData("BuildingList", tdata);
        // The city is optional in the response and is merged only when sent.
        if(responseData.ResCity != null){
            K0Util.instance.updatePlayerData(responseData.ResCity);
        }

        controller.updateBuilding(tdata);
        controller.adjustBuilding(0);

        K0Util.instance.checkMessageExtension(responseData);
        UIManager.waiting.hide();
        UIManager.Instance.popAllUI();
        
    }
}
