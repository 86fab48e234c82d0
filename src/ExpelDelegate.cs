/*
 * Expels a hero from the hero info panel. The click refuses heroes that cannot leave, then posts
 * an EXPEL request. If the hero lives in a building, it finds the bed the hero occupies and
 * records the building position. handleHttpMessage uses those stored values to update the
 * building's controller on the home map. It then moves the hero from HeroList to HeroBagList and
 * merges city, dungeon and kingdom data. pos and heroBedId carry state from the click to the
 * reply.
 */
using System;
using System.Collections.Generic;
using fastJSON;
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.message.thrift.city;
using TELROLIX.Native;
using FennoDex.StateMachine;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;

public class ExpelDelegate : UIDelegate
{	//驱逐按钮
    public GameObject rooCtrl;

	private int pos;
	
	private DBuilding buildingData;
	
	/// <summary>
	/// 1-based index within the building's OpenList of the bed holding the hero; the reply handler
	/// uses it to remove that straggler.
	/// </summary>
	private int heroBedId;//佣兵床ID

	private UIHeroInfoController ctrl;
	
	private IHero heroInfo;
	
	public void onClick(GameObject obj)
	{
		ctrl = rooCtrl.GetComponent<UIHeroInfoController>();
		// 判断是否可以离开
		if(!ctrl.canLeave)
		{
			UIManager.Instance.popErrorDlg("error.client.dungeonHero is fight");
			return;
		}
		heroInfo = FennoDexApplication.getSpecItem<IHero>(ctrl.HeroData.RefId);

		HttpRequest request = HttpRequest.createInstance(typeof(MHeroOperation));
		request.HandleMessage = this.handleHttpMessage;
		MHeroOperation msg = request.RequestData as MHeroOperation;
		msg.OpType = MHeroOperationConstants.EXPEL;

		System.Collections.Generic.List<DBuilding> buildingList = FennoDexApplication.Instance.Variables["BuildingList"] as List<DBuilding>;
		if (!ctrl.HeroData.HomeId.Equals(string.Empty))
		{
			buildingData = LuaUtil.getValueWithIdFromList(buildingList, "Id_I", ctrl.HeroData.HomeId) as DBuilding;
			Dictionary<int, string> stayHero = buildingData.StayHero;
			// Beds are scanned in OpenList order, and heroBedId is that bed's position plus one,
			// e.g. OpenList [4, 7] with stayHero {7: hero} gives 2.
			for (int i = 0; i < buildingData.OpenList.Count; i++)
			{
				int key = buildingData.OpenList[i];
				string value = "";
				bool contains = stayHero.TryGetValue(key, out value);
				if (contains)
				{
					if (stayHero[key] == ctrl.HeroData.Id_I)
					{
						heroBedId = i + 1;
						break;
					}
				}
			}
			// Building position, stored for the reply handler to pick the matching
			// BuildingController from the home map.
			pos = buildingData.Position;
			msg.Pos = pos;
			msg.IsHome = true;
		}
		else
		{
			// Heroes without a home send no position, and the reply is expected without building
			// data.
			msg.IsHome = false;
		}
		DCity city = FennoDexApplication.Instance.Variables["DCity"] as DCity;
		msg.CityId = city.Id_I;
		msg.OpType = MHeroOperationConstants.EXPEL;
		msg.ResHero = ctrl.HeroData;
		HttpTransport.Instance.post(request);
		UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest req)
    {
        MHeroOperation msg = MessageUtil.getResponseData(req) as MHeroOperation;
        DBuilding buildingData = msg.ResBuilding;
        DCity cityData = msg.ResCity;
        // Home map, city and hero lists are only touched when the server returned a building;
        // otherwise only extensions are checked and the popup closes.
        if (buildingData != null)
        {
            K0Util.instance.updatePlayerData("BuildingList", buildingData);
            GameObject home_root = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
            HomeController home_ctrl = home_root.GetComponent<HomeController>();
            DCity curCityData = K0Util.instance.updatePlayerData(cityData) as DCity;
            BuildingController answeringCtrl = home_ctrl.buildingTable[pos];
            // Straggler is removed only if that building controller still lists the expelled
            // hero's id.
            if (answeringCtrl.stragglerTable.ContainsValue(msg.ResHero.Id_I))
            {
                answeringCtrl.stragglerTable.Remove(heroBedId);
                answeringCtrl.removeStraggler(heroBedId);
            }
            answeringCtrl.setData (buildingData);
            // An open building info panel, when registered under this key, is pointed at the fresh
            // building data.
            if (FennoDexApplication.Instance.Variables.ContainsKey ("current_buidingInfoCtrl")) {
                UIBuildingInfoController buildingInfoCtrl = FennoDexApplication.Instance.Variables ["current_buidingInfoCtrl"] as UIBuildingInfoController;
                buildingInfoCtrl.buildingData = buildingData;
            }
            home_ctrl.setData (curCityData);
            K0Util.instance.removePlayerData("HeroList", msg.ResHero);
            K0Util.instance.updatePlayerData("HeroBagList", msg.ResHero);
            K0Util.instance.updatePlayerData("DungeonList", msg.ReDungeon);
            K0Util.instance.updatePlayerData(msg.ResKingdom);
        }
        K0Util.instance.checkMessageExtension(msg);
        UIManager.Instance.popUI(1, false);
        UIManager.waiting.hide();
    }
}
