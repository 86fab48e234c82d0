/*
 * Asks the player to confirm placing a hero into a building and, on yes, sends a hero-to-building
 * operation to the server. execute keeps the BuildingController from the event and the
 * HomeController found on the HomeRoot variable. onConfirm posts the request and ends the action
 * at once, and handleHttpMessage later merges the reply into the player data and refreshes the
 * home and building views.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Application;
using FennoDex.UI;
using com.message.thrift.city;
using FennoDex.Action;
using com.model.thrift.game;

public class ConfirmAddHeroAction : ConfirmAction {
	private BuildingController buildingCtrl;
	
	private LitJson.JsonData str;
	
	private HomeController homeCtrl;
	
	public override void execute (IEvent e)
	{
		base.execute (e);

		object tempData = null;
		if(e.Param.TryGetValue("param",out tempData))
		{
			buildingCtrl = (BuildingController)tempData;
		}
		if(FennoDexApplication.Instance.Config.TryGetValue("string",out tempData))
		{
			str = (LitJson.JsonData)tempData;
		}
		
		GameObject homeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		homeCtrl = homeRoot.GetComponent<HomeController>();	

		show(JsonUtil.getString("ui.building.isMove"));
	}
	
	protected override void onConfirm ()
	{
		HttpRequest request = HttpRequest.createInstance(typeof(MHeroOperation));
		request.HandleMessage = handleHttpMessage;
		
		MHeroOperation msg = request.RequestData as MHeroOperation;
			
		msg.CityId = buildingCtrl.homeRoot.data.Id_I;
		// City, position and hero all come from the building the prompt was opened for.
		msg.OpType = MHeroOperationConstants.HEROTOBUILDING;
		msg.Pos = buildingCtrl.data.Position;
		msg.ResHero = buildingCtrl.heroData;
			
		HttpTransport.Instance.post(request);

		//判断当前点击的是出兵英雄
		homeCtrl.cameraInst.isMoveHero = false;
		homeCtrl.isClick(false);

		//显示首颗和资源
		UIMainController.Instance.gameObject.SetActive(true);
		UIManager.waiting.show();
		// finish is called before the reply arrives; the request keeps handleHttpMessage as its
		// callback, and the waiting overlay stays up until that handler hides it.
		hide(true);
		finish();
	}
	
	protected override void onCancel ()
	{
		hide(false);
		finish();
	}
	
	private void handleHttpMessage(IRequest req)
	{
		MHeroOperation msg = MessageUtil.getResponseData(req) as MHeroOperation;
		DCity resCity = msg.ResCity;
		DHero resHero = msg.ResHero;
		DBuilding resBuilding = msg.ResBuilding;
		List<DBuilding> buildList = FennoDexApplication.Instance.Variables["BuildingList"] as List<DBuilding>;
		
		//移除建筑上出战的英雄
		if(msg.Building != null)
		{
			K0Util.instance.updatePlayerData("BuildingList",msg.Building);
			DBuilding srcBuilding = LuaUtil.getValueWithIdFromList(buildList,"Id_I",buildingCtrl.heroData.HomeId) as DBuilding;
			homeCtrl.buildingTable[srcBuilding.Position].setData(srcBuilding);
		}

		//英雄背包中移除
		K0Util.instance.removePlayerData("HeroBagList",resHero);
		
		//建筑中增加当前英雄
		DCity city = (DCity)K0Util.instance.updatePlayerData(resCity);
		List<DHero> heroBag = FennoDexApplication.Instance.Variables["HeroBagList"] as List<DHero>;
		Object entity = null;
		K0Util.instance.updatePlayerData(msg.ResKingdom);
		homeCtrl.setData(city);
		K0Util.instance.updatePlayerData("HeroList",resHero);
		// The target building is merged last and pushed into buildingCtrl, after the city, kingdom
		// and hero list are updated.
		DBuilding updateBuilding = (DBuilding)K0Util.instance.updatePlayerData("BuildingList",resBuilding);
		buildingCtrl.setData(updateBuilding);
		homeCtrl.isClick(false);

		//真实消息触发
		K0Util.instance.checkMessageExtension(msg);
		
		
		//重新显示首颗的菜单
		homeCtrl.cameraInst.isMoveHero = false;
		UIMainController.Instance.gameObject.SetActive(true);
		UIManager.Instance.popAllUI();
		
		UIManager.waiting.hide();
		
	}
}
