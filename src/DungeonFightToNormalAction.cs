/*
 * Switches a dungeon from fighting back to normal on the server and refreshes the dungeon view
 * from the reply. execute posts the FIGHT_TO_NORMAL request for the controller passed as "ctrl",
 * and handleHttpMessage merges the returned profile, heroes, city and dungeons into the player
 * data before finishing.
 */
using UnityEngine;
using FennoDex.Action;
using FennoDex.Event;
using com.message.thrift.city;
using FennoDex.Network.Http;
using com.model.thrift.game;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using FennoDex.UI;
using System.Collections.Generic;

public class DungeonFightToNormalAction : NormalAction {

	private object ctrlParam;
	private DungeonController dungeonCtrl;
	
	public float timer{get;set;}
	public int num{get;set;}
	/**<收集的奖励单*/
	public Dictionary<int,List<string>> collectAward{get;set;}
	public List<string> collectAwardIdList{get;set;}
	
	public override void execute (IEvent e)
	{
		base.execute (e);
		ctrlParam = e.Param["ctrl"];
		dungeonCtrl = (DungeonController)ctrlParam;
		
		DCity city = HomeController.getCity(false);
		HttpRequest request = HttpRequest.createInstance(typeof(MDungeonOperation));
		request.HandleMessage = handleHttpMessage;
		MDungeonOperation msg = request.RequestData as MDungeonOperation;
		msg.OpType = MDungeonOperationConstants.FIGHT_TO_NORMAL;
		msg.MonsterIdx = dungeonCtrl.data.MonsterIdx;
		msg.DungeonId = dungeonCtrl.data.Id_I;
		msg.CityId = city.Id_I;
		
		HttpTransport.Instance.post(request);
		
		UIManager.waiting.show();
	}
	
	private void handleHttpMessage(IRequest req)
	{
		MDungeonOperation msg = MessageUtil.getResponseData(req) as MDungeonOperation;
		List<DDungeon> resDungeonList = msg.ResDungeonList;
		
		//先处理玩家数据
		if(msg.ResPlayerProfile != null)
		{
			K0Util.instance.updatePlayerData(msg.ResPlayerProfile);
		}

		if(msg.ResHeroList != null)
		{
			K0Util.instance.updatePlayerDataList("HeroList",msg.ResHeroList);
		}
		
		//很显然，fighttonormal的时候，city的state应该改变，否则用户不能建筑化解
		if(msg.ResCity != null)
		{
			K0Util.instance.updatePlayerData(msg.ResCity);
		}
		
		UIMainController.Instance.updateCoinLabel(msg.ResPlayerProfile);
		
		// Each returned dungeon is merged into DungeonList, then the controller's heroes are
		// cleared and every monster gets the merged data.
		for(int i = 0;i <= resDungeonList.Count - 1;i++)
		{
			DDungeon data = resDungeonList[i];
			
			data = K0Util.instance.updatePlayerData("DungeonList",data) as DDungeon;

			//刷新显示
			dungeonCtrl.clearHero();
			// monsterTable is read by keys 1 through Count, so it must be keyed from 1 without
			// gaps: with 3 monsters, keys 1, 2 and 3 are used.
			for(int k = 0;k < dungeonCtrl.monsterTable.Count;k++)
			{
				dungeonCtrl.monsterTable[k+1].dungeonData = data;
				dungeonCtrl.monsterTable[k + 1].SetTopBubble();
			}
		}
		
		
		
		// finish runs before checkMessageExtension and before the waiting overlay is hidden.
		finish();
		
		//真实数据
		K0Util.instance.checkMessageExtension(msg);

		UIManager.waiting.hide();
	}
}
