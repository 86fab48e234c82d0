/*
 * Buttons shown over a completed building. onClick stores the building's data as SelectedBuilding,
 * picks an action from the last digit of the selected button name, and pushes a Game.PopUI event
 * to the home root for the info, upgrade or rebuild screen. onStart flips the buttons' visibility.
 * It keeps upgrade and rebuild hidden in a friend's home, and upgrade hidden when the first
 * BuildAttribute is 6.
 */
using UnityEngine;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Event;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.UI;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Cache;
public class BuildedButtonController : BuildButtonController{
	public enum ButtonType{
		BT_ENTER_BUILDING = 1,		//进入建筑详情
		BT_UPGRADE_BUILDING = 2,	//升级
		BT_REBUILD_BUILDING = 3		//替建
	}

	public GameObject button1;
	//升级
	public GameObject button2;
	//替建
	public GameObject button3;

	//建筑上的按钮响应逻辑
	public override void onClick () {
		//建筑
		BuildingController bc = buildCtrl as BuildingController;
		//将点击的建筑设为静态值（HomeController可以访问）
		LuaUtil.setValueWithKeyToDictionary<string>(FennoDexApplication.Instance.Variables, "SelectedBuilding", bc.data);
		// During the newbie flow a missing name falls back to "anniu1", so the parse below yields
		// the enter action.
		if (seclectButtonName == null && NewbFSM.instance.isRunning) {seclectButtonName = "anniu1";};
		// Only the final character is parsed, so "anniu2" gives 2, upgrade. A non-digit ending
		// makes Int32.Parse throw, and a digit outside 1 to 3 matches no case and does nothing.
		ButtonType bt = (ButtonType)System.Int32.Parse(seclectButtonName.Substring(seclectButtonName.Length - 1 ) ) ;
		switch (bt) {
		case ButtonType.BT_ENTER_BUILDING:
			GameEvent e = LuaUtil.createGameEvent("Game.PopUI");
			e.Param.Add("uiName", "UIBuildingInfo-1");
			e.Param.Add("bundleName", "Home");
			e.Param.Add ("param", buildCtrl);
			EventManager.Instance.pushEvent(e,homeRoot);
			break;
		case ButtonType.BT_UPGRADE_BUILDING:
			IBuilding buildSpec = FennoDexApplication.getSpecItem<IBuilding>(bc.data.RefId);
			// Level 30 or more shows the max-level error instead of opening the upgrade screen.
			if(buildSpec.Level >= 30){
				UIManager.Instance.popErrorDlg("ui.building.max level");
			}else{
				GameEvent e1 = LuaUtil.createGameEvent("Game.PopUI");
				e1.Param.Add("uiName", "UIBuildingUP");
				e1.Param.Add("bundleName", "Home");
				e1.Param.Add ("param", buildCtrl);
				EventManager.Instance.pushEvent(e1,homeRoot);
			}
			break;
		case ButtonType.BT_REBUILD_BUILDING:
			GameEvent e2 = LuaUtil.createGameEvent("Game.PopUI");
			e2.Param.Add("uiName", "UICreateBuilding");
			e2.Param.Add("bundleName", "Home");
			e2.Param.Add ("param", buildCtrl);
			EventManager.Instance.pushEvent(e2,homeRoot);
			break;
		}
	}

	public override void onStart () {
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
		// The ring follows button1's state as read before the toggle, so both flip together.
		yuanquan1.SetActive(!button1.activeSelf);
		button1.SetActive(!button1.activeSelf);
		if(isFriendHome){
			button2.SetActive(false);
			button3.SetActive(false);
		}else{
			button2.SetActive(!button2.activeSelf);
			button3.SetActive(!button3.activeSelf);
		}
		
		//黑市 商战建筑不可升级
		BuildingController buildCtrl = this.buildCtrl as BuildingController;
		IBuilding buildingSpec = FennoDexApplication.getSpecItem<IBuilding>(buildCtrl.data.RefId);
		if( buildingSpec.BuildAttribute[0] == 6)
		{
			button2.SetActive(false);
		}
		
	}
}
