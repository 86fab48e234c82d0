/*
 * Moves the building info panel to the next building position. On first use it caches the panel
 * controller and anchors posMark at the current building's position. Each later click steps
 * posMark by one and shows the building whose Position is one past the panel's current building,
 * stopping once the next position reaches the size of the home's building table.
 */
using System.Collections.Generic;
using UnityEngine;

using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;

/**
 * 点击建筑信息面板右移代理类
 */
public class RightBuildingInfoDelegate : UIDelegate 
{
	public GameObject rootCtrl;
	private UIBuildingInfoController ctrl;
	private UIBuildingInfoController newctrl;
	private DBuilding data;//信息栏中建筑信息
	
	
	public void onClick(GameObject obj)
	{
		if(ctrl==null)
		{
			ctrl = rootCtrl.GetComponent<UIBuildingInfoController>();
		}
		BuildingController parentRoot = ctrl.transData as BuildingController;
		//锚点标记符判断
		if(!ctrl.mark)
		{
			ctrl.posMark = parentRoot.data.Position;
			ctrl.mark=true;
		}
		
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];	
		List<DBuilding> buildingList = HomeController.getBuildingList(isFriendHome);
		
		int tempbottomPosition = ctrl.posMark+1;
		string bottomPosition = tempbottomPosition.ToString();
		
		// For example, with 5 table entries and posMark 4 the next position is 5, which is out of
		// range, so the panel stays where it is.
		if(tempbottomPosition >= parentRoot.homeRoot.buildingTable.Count)
		{
			bottomPosition = "";
		}
		else
		{
			//寻找位置索引相对应的建筑
			DBuilding foundB = null;
			foreach (DBuilding d in buildingList) {
				
				// The search uses ctrl.buildingData's position; foundB stays null when no building
				// holds the next position.
				if (d.Position == ctrl.buildingData.Position+1) {
					foundB = d;
					break;
				}
			}
			
			ctrl.posMark = ctrl.posMark+1;
			ctrl.buildingInfo(foundB);
			
			
		}
	}
}
