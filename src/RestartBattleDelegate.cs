/*
 * Holds two response handlers for restarting a battle. handleSkyMessage switches to the Battle-Sky
 * scene and closes all UI. handleWorldMessage stores the returned level's chest count and profile,
 * records a level-start statistic, and enters a PvE world battle. That battle uses the team from
 * battleCtrl.sceneParam and the boss list, bubble chance and element from the level's spec.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using com.message.thrift.battle;
using com.model.thrift.game;
using com.message.thrift.city;
using FennoDex.UI;
using com.model.bean.game.spec;
using FennoDex.Application;

public class RestartBattleDelegate : UIDelegate
{
	private BattleController battleCtrl;
	
	private void handleSkyMessage(IRequest req)
	{

		GameEvent e = LuaUtil.createGameEvent("Game.SwitchScene");
		e.Param.Add("sceneName", "Battle-Sky");
		EventManager.Instance.pushEvent(e,FennoDexApplication.Instance.gameObject);
		// The scene switch is queued with pushEvent rather than run at once, and the open UI is
		// closed after queuing.
		UIManager.Instance.popAllUI();
		
		UIManager.waiting.hide ();
	}
	
	private void handleWorldMessage(IRequest req)
	{

		MEnterBattle msg = MessageUtil.getResponseData(req) as MEnterBattle;
		if(msg.ResLevel != null)
			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"chestNum", msg.ResLevel.ChestNum);
		
		if(msg.ResPlayerProfile != null)
			K0Util.instance.updatePlayerData(msg.ResPlayerProfile);
		
		//统计关卡开始
		TELROLIX.Native.GameDataStatistics.onBegin(msg.ResLevel.RefId);
		
		// battleCtrl must be set before this handler runs, and its sceneParam must hold BattleTeam
		// as a List<DHero>.
		List<DHero> battleTeam = battleCtrl.sceneParam["BattleTeam"] as List<DHero>;
		ILevel iLevel = FennoDexApplication.getSpecItem<ILevel>(msg.ResLevel.RefId);

		Dictionary<string,object> extraInfo = new Dictionary<string, object>();
		extraInfo.Add("BattleChestNum", msg.ResLevel.ChestNum);
		extraInfo.Add("BattleElementType", iLevel.Elemnent);
		extraInfo.Add("BattleLevel", msg.ResLevel);
		// The music track name is "b-" followed by the string form of the level's element.
		string bgmName = "b-" + iLevel.Elemnent;
		BattleController.EnterBattle(BattleEnemyType.BET_MONSTER, 
				BattleType.BT_PVE_WORLD, 
				battleTeam, 
				iLevel.BossList, 
				bgmName, 
				iLevel.BubbleProbability,false,0,extraInfo);
		UIManager.waiting.hide ();
	}
}
