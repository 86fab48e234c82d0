/*
 * Starts construction from the building picker. After finding which resource the building costs,
 * it either rebuilds the currently selected building or creates a new one within the global
 * building limit, or raises a Game.BuyField event when the player cannot pay. The reply merges the
 * building, city, heroes and props into player data, updates the home scene, logs a statistics
 * event and closes all UI. The isRebuild flag carries the chosen path from the click to the
 * response handler.
 */
using System;
using System.Collections.Generic;
using com.message.thrift.city;
using com.model.thrift.game;
using com.model.thrift.global;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class RebuildButtonDelegate : UIDelegate
{
    public GameObject rootCtrl;
    private DCity cityData;
    /// <summary>
    /// Set to true on the rebuild path, and read by the response handler to choose between updating
    /// the building and creating it in the home scene.
    /// </summary>
    private Boolean isRebuild;
    private GameObject root;
    
    public void onClick(GameObject obj)
    {
        DPlayerProfile profile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        DGlobalProfile globalProfile = FennoDexApplication.Instance.Variables["DGlobalProfile"] as DGlobalProfile;
        
        UICreateBuildingController ctrl = rootCtrl.GetComponent<UICreateBuildingController>();
        cityData = FennoDexApplication.Instance.Variables["DCity"] as DCity; 
        HttpRequest request = HttpRequest.createInstance(typeof(MBuildingOperation));
        request.HandleMessage = handleHttpMessage;
        MBuildingOperation message = request.RequestData as MBuildingOperation;
        object dataSelectedBuilding;
        int resType  =0;
        // With no buildInfo the click does nothing and no request is sent.
        if (ctrl.buildInfo != null)
        {
            // The last non-zero price wins: prices {0, 300, 0} give resType 1. If every price is
            // zero, resType stays 0 and the check below compares against a zero price.
            for (int i = 0; i < ctrl.buildInfo.BuildPrice.Length; i++)
            {
                if (ctrl.buildInfo.BuildPrice[i] != 0)
                {
                    resType = i;
                }
            }
            if (profile.CurRes[resType] - ctrl.buildInfo.BuildPrice[resType] >= 0)
            {
                // A "SelectedBuilding" entry in the shared Variables means an existing building is
                // being rebuilt, so its id is sent with a REBUILD request.
                if (FennoDexApplication.Instance.Variables.TryGetValue("SelectedBuilding",out dataSelectedBuilding))
                {
                    ctrl.reBuildButton.gameObject.GetComponent<UIButton>().isEnabled = true;
                    DBuilding dBuilding = (DBuilding)dataSelectedBuilding;
					isRebuild = true;
					// The clicked object's name is sent as the building's ref id.
					message.BuildingRefId = ctrl.objClick.name;
					message.OpType = MBuildingOperationConstants.REBUILD;
					message.CityId = cityData.Id_I;
					message.BuildingId = dBuilding.Id_I;
                }
                else
                {
                    List<DBuilding> dBuildingList = FennoDexApplication.Instance.Variables["BuildingList"] as List<DBuilding>;
                    // For example, with a limit of 10 a city of 9 buildings may create one more,
                    // while 10 buildings shows the building-limit error and sends no request.
                    if (dBuildingList.Count < globalProfile.BuildingLimit)
                    {
						ctrl.buildButton.gameObject.GetComponent<UIButton>().isEnabled = true;
						message.BuildingRefId = ctrl.objClick.name;
						message.OpType = MBuildingOperationConstants.CREATE;
						message.CityId = cityData.Id_I;
                    }
                    else
                    {
                        UIManager.Instance.popErrorDlg("ui.building.ismax");
                        return;
                    }
                }
                UIManager.waiting.show();
                HttpTransport.Instance.post(request);
            }
            else
            {
                GameEvent eventBuyGold = LuaUtil.createGameEvent("Game.BuyField");
                EventManager.Instance.pushEventAndExcute(eventBuyGold, rootCtrl);
            }

        }
    }

    private void handleHttpMessage(IRequest req)
    {
        MBuildingOperation response = MessageUtil.getResponseData(req) as MBuildingOperation;
        DBuilding dBuilding = response.ResBuilding;
        DCity dCity = response.ResCity;
        root = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        HomeController homeCtrl = root.GetComponent<HomeController>();
        // updatePlayerData returns the merged record, and that record, not the raw response
        // object, is what the home controller receives.
        DBuilding unionDBuilding = (DBuilding)K0Util.instance.updatePlayerData("BuildingList", dBuilding);
        DCity unionCity = (DCity)K0Util.instance.updatePlayerData(dCity);//更新 palyerCity
        List<DHero> tHeroBag = response.HeroBagList;

        if (tHeroBag != null)
        {
            K0Util.instance.updatePlayerDataList("HeroList", tHeroBag);
        }
        if (isRebuild == true)
        {
            homeCtrl.updateBuilding(unionDBuilding);
            homeCtrl.adjustBuilding(0);

			if (response.ResPropList!= null)
			{
				K0Util.instance.updatePlayerDataList ("PropList", response.ResPropList);
			}
			if (response.ResRemovePropList != null)
			{
				// Removed props are taken out of PropList one at a time, after the returned props
				// have been merged.
				for (int i = 0; i < response.ResRemovePropList.Count; i++) {
					K0Util.instance.removePlayerData("PropList",response.ResRemovePropList[i]);
				}			
			}
        }
        else
        {
            homeCtrl.createBuilding(unionDBuilding);
            homeCtrl.adjustBuilding(0);
        }
        homeCtrl.setData(unionCity);
        K0Util.instance.checkMessageExtension(response);

        //统计
        Dictionary<string, object> buildingIdDic = new Dictionary<string, object>();
        // The statistics event uses the RefId of the raw building from the response.
        buildingIdDic.Add("buildId", dBuilding.RefId);
        TELROLIX.Native.GameDataStatistics.onEvent(TELROLIX.Native.GameDataStatistics.EVENTID_CREATE_BUILDING, buildingIdDic);

        UIMainController mainCtrl = homeCtrl.mainUIObject.GetComponent<UIMainController>();

        mainCtrl.SetGoldAndDiamondAndFriend();

        // Resource counts in the main UI are refreshed through updateRes only after a returned
        // profile has been merged.
        if (response.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(response.ResPlayerProfile);
            mainCtrl.updateRes();
        }
        
        UIManager.Instance.popAllUI();
        UIManager.waiting.hide();
    }
}
