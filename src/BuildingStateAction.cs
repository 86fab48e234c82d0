/*
 * Asks the server for a building's current state when its timed action finishes, then merges the
 * reply into the player data and the city. execute and resume read the building data from the
 * BuildingController on buildingObject. onFinish posts one GETSTATE request, guarded by sendReq.
 * handleHttpMessage clears the guard, applies the profile, city and building updates, finishes the
 * action and plays a sound.
 */
using UnityEngine;
using FennoDex.Event;
using FennoDex.Action;
using FennoDex.Util;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using com.model.thrift.game;
/*
 * 建筑状态行为
 */
public class BuildingStateAction : BuildingTimingAction
{
    private HomeController cityCtrl;
    private BuildingController nbuildingCtrl;
    private DBuilding building;
    /// <summary>
    /// True while a request is in flight, so repeated onFinish calls don't post again; it is
    /// cleared as soon as the reply arrives.
    /// </summary>
    private bool sendReq = false;


    public override void execute(IEvent e)
    {
        base.execute(e);

        this.cityCtrl = e.Param["cityCtrl"] as HomeController;
        this.nbuildingCtrl = buildingObject.GetComponent<BuildingController>();
        initBuildingData();
    }

    private void initBuildingData()
    {
        if (nbuildingCtrl != null)
            building = nbuildingCtrl.data;
    }

    /// <summary>
    /// Rereads the building data from the controller so the cached field matches it after a pause.
    /// </summary>
    public override void resume()
    {
        base.resume();
        initBuildingData();
    }

    public override void onFinish()
    {
        if (!sendReq)
        {
            HttpRequest request = HttpRequest.createInstance(typeof(MBuildingOperation));
            request.HandleMessage = handleHttpMessage;
            MBuildingOperation reqData = request.RequestData as MBuildingOperation;
            reqData.OpType = MBuildingOperationConstants.GETSTATE;
            reqData.CityId = cityCtrl.data.Id_I;
            // The building id is read from the controller's current data, not from the cached
            // building field.
            string buildingId = nbuildingCtrl.data.Id_I;
            reqData.BuildingId = buildingId;
            reqData.UseDiamond = false;
            HttpTransport.Instance.post(request);
            sendReq = true;
			
			//添加建筑收集显示头像的隐藏蒙板
			if(BaseBuildingController.curShowButtonBuilding != null){
				BaseBuildingController.curShowButtonBuilding.hideButton();
			}
        }
    }

    private void handleHttpMessage(IRequest req)
    {
        sendReq = false;
        MBuildingOperation response = MessageUtil.getResponseData(req) as MBuildingOperation;
        DCity city = response.ResCity;
        UIMainController mainCtrl = UIMainController.Instance;
        if (response.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(response.ResPlayerProfile);
            mainCtrl.updateRes();
        }
        if (city != null)
        {
            city = (DCity)K0Util.instance.updatePlayerData(city);
            cityCtrl.setData(city);
        }
        DBuilding nbuilding = response.ResBuilding;
        if (nbuilding != null)
        {
            nbuilding = (DBuilding)K0Util.instance.updatePlayerData("BuildingList", nbuilding);
            cityCtrl.updateBuilding(nbuilding);
            cityCtrl.adjustBuilding(0);
        }
        K0Util.instance.checkMessageExtension(response);
        // finish is called only after the reply has been applied, so the action ends with the
        // updated state already in place.
        this.finish();
        //finish操作音效
        AudioManager.instance.playSound("finish-1", nbuildingCtrl.gameObject, false, 1f);
    }
}
