/*
 * Steps the building info panel to the building one position lower. The first click records the
 * shown building's position in posMark. While posMark is 1 or more, each click finds the building
 * at buildingData.Position - 1 in the current home's list, decrements posMark and shows that
 * building. Below 1, nothing changes.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Application;
using com.model.thrift.game;
using System.Collections.Generic;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.UI;

public class LeftBuildingInfoDelegate: UIDelegate{
	public GameObject rootCtrl;
	private UIBuildingInfoController ctrl;
	private UIBuildingInfoController newctrl;
	private DBuilding data;

	public void onClick(GameObject obj){
		if (ctrl == null) {
			ctrl = rootCtrl.GetComponent<UIBuildingInfoController>();
		}
		BuildingController buildingCtrl = ctrl.transData as BuildingController;
		if (!ctrl.mark) {
			ctrl.posMark = buildingCtrl.data.Position;
			ctrl.mark = true;
		}

		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
		List<DBuilding> buildingList = HomeController.getBuildingList(isFriendHome);
		int num = ctrl.posMark;
		string str = num.ToString();
		if(num < 1){
			str=string.Empty;
		}else{
			DBuilding building = null;
			foreach(DBuilding tempBuilding in buildingList){
				if(tempBuilding.Position == ctrl.buildingData.Position-1){
					building = tempBuilding;
					break;
				}
			}
			ctrl.posMark = ctrl.posMark - 1;
			ctrl.buildingInfo(building);
		}
	}
}
