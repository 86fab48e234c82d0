/*
 * Sends a fight-to-normal dungeon request for the monster shown in the underground info UI. When
 * the reply arrives, it refreshes the city, heroes, dungeon panel and the matching dungeon layer,
 * then closes all UI.
 */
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

public class ShunShaDelegate : UIDelegate {
	public GameObject uiRoot = null;
	private HomeController homeCtrl;

	public void onClick(GameObject obj){
		GameObject gameObj = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		// homeCtrl is cached here and read by handleHttpMessage, so the click must come before the
		// reply.
		homeCtrl = gameObj.GetComponent<HomeController>();
		UIUndergroundInfoController ctrl = uiRoot.GetComponent<UIUndergroundInfoController>();
	
		HttpRequest req = HttpRequest.createInstance(typeof(MDungeonOperation));
		req.HandleMessage = handleHttpMessage;
		
		MDungeonOperation reqData = req.RequestData as MDungeonOperation;
		reqData.OpType = MDungeonOperationConstants.FIGHT_TO_NORMAL;
		reqData.MonsterIdx = ctrl.data.MonsterIdx;
		reqData.DungeonId  = ctrl.data.Id_I;
		
		DCity curCity= HomeController.getCity(false);
		reqData.CityId = curCity.Id_I;
		
		HttpTransport.Instance.post(req);
		UIManager.waiting.show();
	}
	
	private void handleHttpMessage(IRequest req){
		MDungeonOperation resData = MessageUtil.getResponseData(req) as MDungeonOperation;
		
		DCity cityData = resData.ResCity;
		// The merged city returned by updatePlayerData, not the raw response, is passed to the
		// home controller.
		if(cityData != null){
			cityData = K0Util.instance.updatePlayerData(cityData) as DCity;
			homeCtrl.setData(cityData);
		}
		
		if(resData.ResHeroList != null){
			K0Util.instance.updatePlayerDataList("HeroList",resData.ResHeroList);
		}
		
		DDungeon dData = resData.ResDungeon;
		UIUndergroundInfoController ctrl = uiRoot.GetComponent<UIUndergroundInfoController>();
		// The info panel is refreshed and its monster keyed 1 is re-enabled before the null check,
		// so both also happen when no dungeon is returned.
		ctrl.dungeonInfo(dData);
		ctrl.monsterTable[1].unDisable();
	
		if(dData != null){
			dData = K0Util.instance.updatePlayerData("DungeonList",dData) as DDungeon;
			
			UIMainController  mainCtrl = homeCtrl.mainUIObject.GetComponent<UIMainController>();
			mainCtrl.updateCoinLabel(resData.ResPlayerProfile);
			//更新地宫信息
			homeCtrl.underTable[dData.Layer].setData(dData);
			//清空地宫内的英雄
			homeCtrl.underTable[dData.Layer].clearHero();
			//销毁地宫小怪宝箱
			homeCtrl.underTable[dData.Layer].destoryBox();
			// monsterTable is keyed from 1, so j+1 covers keys 1 to Count. With 3 monsters, keys
			// 1, 2 and 3 get the merged dungeon data.
			for(int j=0;j<homeCtrl.underTable[dData.Layer].monsterTable.Count;j++){
				homeCtrl.underTable[dData.Layer].monsterTable[j+1].dungeonData = dData;
			}
		}
		
		K0Util.instance.checkMessageExtension(resData);
		UIManager.Instance.popAllUI();
		UIManager.waiting.hide();
	}
}
