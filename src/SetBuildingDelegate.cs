/*
 * Starts placing the hero shown in the hero info UI into a home building. It gives that hero to
 * every building, marks the shop, build marker and hotel, and moves the home camera to the first
 * building with a free slot. It then replaces all UI with a UIHeroGoHome panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.model.thrift.game;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using com.message.thrift.city;
using TELROLIX.Native;
using FennoDex.Event;
using com.model.bean.game.spec;

public class SetBuildingDelegate : UIDelegate {

	public GameObject uiroot = null;
	private int buildingPos;

	public void onClick(GameObject obj){
		UIHeroInfoController ctrl = uiroot.GetComponent<UIHeroInfoController>();
		GameObject curroot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		HomeController hctrl = curroot.GetComponent<HomeController>();
		List<DBuilding> buildingList = FennoDexApplication.Instance.Variables["BuildingList"] as List<DBuilding>;
		
		// Every building in buildingTable, keyed by Position, gets the same selected hero, whether
		// or not it has room.
		for(int j=0;j<=buildingList.Count-1;j++){
			DBuilding building = buildingList[j];
			int backuppos = building.Position;
			hctrl.buildingTable[backuppos].selectHeroData= ctrl.HeroData;
		}
		
		hctrl.isClick(true);
		hctrl.shop.GetComponent<BuildingController>().mark = true;
		if(hctrl.buildMark != null){
			hctrl.buildMark.mark = true;
		}
		hctrl.hotel.GetComponent<BuildingController>().mark = true;
		
		// This bubble sort orders the shared BuildingList in place by ascending Position, so the
		// order persists in Variables. For example, positions [3,1,2] become [1,3,2] after the
		// first pass and [1,2,3] after the second.
		for(int i=0;i<buildingList.Count;i++){
			for(int j=buildingList.Count-1;j>i;j--){
				
				if(buildingList[j].Position<buildingList[j-1].Position){
					DBuilding backup = buildingList[j-1];
					buildingList[j-1] = buildingList[j];
					buildingList[j] = backup;
				}
			}
		}
		
		// Because the list is sorted, this finds the lowest-position building whose staying heroes
		// are fewer than its open slots. If none has room, buildingPos keeps its value from an
		// earlier click, or 0.
		for(int j=0;j<=buildingList.Count-1;j++){
			DBuilding building = buildingList[j];
			List<int> openList = building.OpenList;
			Dictionary<int,string> stayHero = building.StayHero;
			if(stayHero.Count<openList.Count){
				buildingPos = building.Position;
				break;
			}
		}
		
		// The chosen building's world position is converted into the local space of the home
		// controller's parent. The camera takes that x and a y of half cameraSizeY.
		Vector3 buildingObj = hctrl.buildingTable[buildingPos].gameObject.transform.position;
		Vector3 parentCamera = hctrl.transform.parent.InverseTransformPoint(buildingObj);
		hctrl.cameraTrans.localPosition = new Vector3(parentCamera.x,hctrl.cameraSizeY / 2,0);
		
		UIManager.Instance.popAllUI();
		
		GameObject go= UINode.create("Home","UIHeroGoHome", UIManager.Instance.uiMainAttach);
		LuaUtil.initGameObject(go,UIManager.Instance.uiMainAttach,"UIHeroGoHome");
		UIHeroGoHomeController goHomeCtrl = go.GetComponent<UIHeroGoHomeController>();
		goHomeCtrl.init(ctrl.HeroData);
		
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"UIHeroHomeObj",go);
	}
}
