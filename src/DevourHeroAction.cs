/*
 * Confirms that one hero devours another and sends the devour request. Start caches the home
 * controllers, execute reads heroData1 and heroData2 from a nested dictionary under "param" and
 * shows the prompt, and onConfirm finds where heroData2 is stationed before posting.
 * handleHttpMessage merges the returned profile, bag, building, city and hero list, then opens a
 * popup showing heroData1 next to the returned hero.
 */
using UnityEngine;
using FennoDex.Action;
using FennoDex.Event;
using com.model.thrift.game;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using FennoDex.Network.Http;
using FennoDex.Application;
using FennoDex.UI;
using com.message.thrift.city;
using System.Collections.Generic;

public class DevourHeroAction : ConfirmAction {
	private HomeController homeCtrl;
	private UIMainController mainCtrl;
	
	//吞噬信息
	public DHero heroData1{get;set;}
	
	public DHero heroData2{get;set;}
	
	private int pos;
	private DBuilding buildingData;
	private int heroBedId;
	private GameObject homeRoot;
	
	void Start()
	{
		homeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		homeCtrl = homeRoot.GetComponent<HomeController>();
		mainCtrl = homeCtrl.mainUIObject.GetComponent<UIMainController>();
	}
	
	public override void execute (IEvent e)
	{
		base.execute (e);
		object tempData;
		object tempData2;
		e.Param.TryGetValue("param",out tempData);
		Dictionary<string,object> HeroData = tempData as Dictionary<string,object>;
		HeroData.TryGetValue("heroData1",out tempData);
		HeroData.TryGetValue("heroData2",out tempData2);
		
		heroData1 = tempData as DHero;
		heroData2 = tempData2 as DHero;
		
		LitJson.JsonData tempStr = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
		
		//显示提示框
		show(JsonUtil.getString("ui.devour.hero"));
	}
	
	protected override void onConfirm ()
	{
		HttpRequest request = HttpRequest.createInstance(typeof(MDevourHeroOperation));
		request.HandleMessage = handleHttpMessage;
		
		MDevourHeroOperation msg = request.RequestData as MDevourHeroOperation;
		msg.OpType = MDevourHeroOperationConstants.DEVOUR_HERO_REGIST;

		List<DBuilding> buildList = FennoDexApplication.Instance.Variables["BuildingList"] as List<DBuilding>;
		// A non-empty HomeId means heroData2 stays in a building, so its bed and the building
		// position are found; pos and heroBedId are written only here and read again when the
		// reply carries a building.
		if(!heroData2.HomeId.Equals(string.Empty))
		{
			//找到工位
			buildingData = LuaUtil.getValueWithIdFromList(buildList,"Id_I",heroData2.HomeId) as DBuilding;
			Dictionary<int,string> stayHeroDic = buildingData.StayHero;
			string tempHeroId;
			// heroBedId is the 1-based place in OpenList of the bed holding the hero, not the bed
			// key itself: with OpenList [3, 5] and the hero in bed 5 it becomes 2.
			for(int i = 0; i < buildingData.OpenList.Count; i++)
			{
				int bedIdx = buildingData.OpenList[i];
				if(stayHeroDic.TryGetValue(bedIdx,out tempHeroId) && stayHeroDic[bedIdx] == heroData2.Id_I)
				{
					heroBedId = i + 1;
					break;
				}
			}
			pos = buildingData.Position;
			
			msg.Pos = pos;
		}
		
		msg.HeroId_1 = heroData1.Id_I;
		msg.HeroId_2 = heroData2.Id_I;
		msg.CityId = homeCtrl.data.Id_I;
		
		HttpTransport.Instance.post(request);
		
		UIManager.waiting.show();
		hide(false);
		// The action ends before the reply arrives; handleHttpMessage hides the waiting overlay.
		finish();
	}
	
	protected override void onCancel ()
	{
		hide(false);
		finish();
	}
	
	private void handleHttpMessage(IRequest req)
	{
		MDevourHeroOperation msg = MessageUtil.getResponseData(req) as MDevourHeroOperation;
		DCity resCity = msg.ResCity;
		DBag bagProfile = msg.BagProfile;
		DBuilding resBuilding = msg.ResBuilding;
		List<DHero> heroList = msg.ResHeroList;
		if(msg.ResPlayerProfile != null)
		{
			K0Util.instance.updatePlayerData(msg.ResPlayerProfile);
			mainCtrl.updateRes();
		}
		DHero resHero = msg.ResHero;
		
		if(bagProfile != null)
		{
			K0Util.instance.updatePlayerData(bagProfile);
		}
		
		if(resBuilding != null)
		{
			K0Util.instance.updatePlayerData("BuildingList",resBuilding);
			
			//显示被吞噬英雄的状态改变
			HomeController homeCtrl = homeRoot.GetComponent<HomeController>();
			DCity city = K0Util.instance.updatePlayerData(resCity) as DCity;
			BuildingController buildingCtrl = homeCtrl.buildingTable[pos];
			
			//这里需要重新创建建筑
			buildingCtrl.removeStraggler(heroBedId);
			buildingCtrl.setData(resBuilding);
			//化解部分
			homeCtrl.setData(city);
			
			K0Util.instance.removePlayerData("HeroList",heroData2);
		}
		
		if(resCity != null)
		{
			mainCtrl.SetGoldAndDiamondAndFriend();
		}
		
		if(heroList != null)
		{
			K0Util.instance.updatePlayerDataList("HeroList",heroList);
		}
		
		//吞噬成功，英雄进阶的第一步
		Dictionary<string,object> param = new Dictionary<string, object>();
		GameEvent ge = LuaUtil.createGameEvent("Game.PopUI");
		ge.Param.Add("uiName","UIHeroChipItemIn-2");
		ge.Param.Add("bundleName","Global");
		ge.Param.Add("param",param);
		// param is already inside the event, so the values set now reach the popup through the
		// same shared dictionary.
		LuaUtil.setValueWithStringKeyToDictionary(param,"heroData1",heroData1);
		LuaUtil.setValueWithStringKeyToDictionary(param,"resHeroData1",resHero);
		EventManager.Instance.pushEvent(ge,homeRoot);
		
		//真实消息触发
		K0Util.instance.checkMessageExtension(msg);
		UIManager.waiting.hide();
	}
}
