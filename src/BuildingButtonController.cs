/*
 * Buttons shown over a building under construction. onClick parses the last digit of the selected
 * button name. It opens the info screen or, for quick build, checks the diamond cost and posts a
 * diamond-paid building operation. handleHttpMessage then applies the returned profile, city and
 * building to local data and the UI. onStart toggles the buttons by building state and by whether
 * the home is a friend's.
 */
using UnityEngine;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.UI;
using com.model.thrift.game;
using FennoDex.Cache;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;
using com.model.bean.game.spec;

public class BuildingButtonController : BuildButtonController  {

	public enum ButtonType{
		BT_ENTER_BUILDING = 1,		//进入建造详情
		BT_QUICK_BUILD = 2		//钻石加速
	}


	public GameObject button1;
	//升级
	public GameObject button2;
	//替建
	public GameObject button3;
	private HomeController cityCtrl;

	//建造中的按钮响应逻辑
	public override void onClick () {
		// During the newbie flow a missing name defaults to "anniu2", the quick-build action.
		if (seclectButtonName == null && NewbFSM.instance.isRunning) {seclectButtonName = "anniu2";}
		ButtonType bt = (ButtonType)System.Int32.Parse(seclectButtonName.Substring(seclectButtonName.Length - 1 ) ) ;
		switch (bt) {
		case ButtonType.BT_ENTER_BUILDING:
			GameEvent e = LuaUtil.createGameEvent("Game.PopUI");
			e.Param.Add("uiName", "UIBuildingInfo-1");
			e.Param.Add("bundleName", "Home");
			e.Param.Add ("param", buildCtrl);
			EventManager.Instance.pushEvent(e,homeRoot);
			break;
		case ButtonType.BT_QUICK_BUILD:
			//看看钻石够吗			
			DPlayerProfile pp = FennoDexApplication.Instance.Variables["DPlayerProfile"] as com.model.thrift.game.DPlayerProfile;
			int diaNum = 0;
			BuildingController bc = buildCtrl as BuildingController;
			
			if(bc.data.State != 1)
			{
				// Remaining time in seconds, from milliseconds; each started 300 seconds costs one
				// diamond. 601 seconds gives CeilToInt(2.003) = 3, and a State of 1 costs nothing.
				long countTime = (bc.data.UpgradeTime - FennoDexApplication.Instance.getGlobalTime())/1000;
				diaNum = Mathf.CeilToInt(countTime/300f);
			}
			
			// When the profile's CurRes[1] is below the cost, an error dialog opens and no request
			// is sent.
			if(pp.CurRes[1] - diaNum < 0)
			{
				UIManager.Instance.popErrorDlg("ui.confirm.error.diamondNotEnough");     	
				return;
			}
			quickBuild();

			break;
		}
	}

	private void quickBuild(){
		BuildingController bc = buildCtrl as BuildingController;
		// Set here because handleHttpMessage uses cityCtrl when the reply arrives.
		cityCtrl = homeRoot.GetComponent<HomeController>();
		//钻石加速建造
		HttpRequest req = HttpRequest.createInstance(typeof(MBuildingOperation));
		req.HandleMessage = handleHttpMessage;
		MBuildingOperation msg = req.RequestData as MBuildingOperation;
		msg.OpType = MBuildingOperationConstants.GETSTATE;

		msg.CityId = cityCtrl.data.Id_I;
		msg.BuildingId = bc.data.Id_I;
		msg.UseDiamond = true;
		HttpTransport.Instance.post (req);
		// handleHttpMessage hides this waiting overlay at its end.
		UIManager.waiting.show ();
	}

	private void handleHttpMessage(IRequest req) {
		MBuildingOperation ack = MessageUtil.getResponseData (req) as MBuildingOperation;
		DCity cdata = ack.ResCity;
		UIMainController homectr = UIMainController.Instance;
		//刷新资源
		if (ack.ResPlayerProfile != null) {
			K0Util.instance.updatePlayerData (ack.ResPlayerProfile);
			homectr.updateRes();
		}
		if(cdata != null)
		{
			// The value returned by updatePlayerData, not the raw reply, is what gets passed to
			// the controllers.
			cdata = (DCity)K0Util.instance.updatePlayerData (cdata);
			cityCtrl.setData(cdata);
		}

		DBuilding bdata = ack.ResBuilding;
		if (bdata != null) {
			bdata = (DBuilding)K0Util.instance.updatePlayerData ("BuildingList", bdata);
			buildCtrl.setData(bdata);
		}
		//新手
		if (NewbFSM.instance.isRunning) {
			//隐藏部分按钮
			button1.SetActive(false);
			button2.SetActive(false);
			button3.SetActive(false);
			yuanquan1.SetActive(false);
		}
		K0Util.instance.checkMessageExtension (ack);
		AudioManager.instance.playSound ("finish-1",buildCtrl.gameObject);
		UIManager.waiting.hide();
	}

	public override void onStart () {
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
		BuildingController bc = buildCtrl as BuildingController;
		// In any state other than 3, button1, button3 and the ring are set opposite to button2's
		// current state, and then button2 flips. In state 3, button1 and button3 are forced off.
		// In a friend's home button2 always ends hidden.
		if(bc.data.State != 3)
		{
			button1.SetActive(!button2.activeSelf);
			button3.SetActive(!button2.activeSelf);
			yuanquan1.SetActive(!button2.activeSelf);
			if(isFriendHome){
				button2.SetActive(false);
			}else{
				button2.SetActive(!button2.activeSelf);
			}
			
			return;
		}
		
		button1.SetActive(false);
		button3.SetActive(false);
		
		yuanquan1.SetActive(!button2.activeSelf);
		if(isFriendHome){
			button2.SetActive(false);
		}else{
			button2.SetActive(!button2.activeSelf);
		}
		
	}
}
