/*
 * Handles leaving a battle early. onClick first undoes the boss-battle timer pause if the timer is
 * running. It then returns to a scene chosen by the battle type, releases any borrowed friend hero
 * with a social request, and closes all UI. handleMessage finishes that request when the server
 * replies.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Log;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using com.message.thrift.city;
using com.model.thrift.game;
using TELROLIX.Native;
using com.model.bean.game.spec;

public class RunToWorldDelegate : UIDelegate {
	
	public GameObject uiRoot = null;
	
	public void onClick(GameObject obj){
		
		// Only when the battle's timer controller reports running does this set Unity's time scale
		// back to 1 and pop one UI level, so later scenes are not left running at a changed speed.
		UIBattleBossController ctrl = uiRoot.GetComponent<UIBattleBossController>();
		//停止计时
		if(ctrl.bcCtrl.running){
			Time.timeScale = 1;
			UIManager.Instance.popUI(1,false);
		}
		
		// The battle type of the BattleController on the shared BattleRoot object picks the return
		// scene. A type not listed here switches no scene, but the friend cleanup and popAllUI
		// below still run.
		GameObject battleRoot = FennoDexApplication.Instance.Variables["BattleRoot"] as GameObject;
		BattleController bCtrl = battleRoot.GetComponent<BattleController>();
		if(bCtrl.battleType == BattleType.BT_PVE_WORLD){
			
			DLevel level = bCtrl.sceneParam["BattleLevel"] as DLevel;
			ILevel specL = FennoDexApplication.getSpecItem<ILevel>(level.RefId);
			// Only world battles record a failure, with reason run_away, keyed by the spec Id
			// looked up from the level's RefId.
			GameDataStatistics.onFailed(specL.Id,"run_away");
			
			GameEvent eve = LuaUtil.createGameEvent("Game.SwitchScene");
			eve.Param.Add("sceneName","World");
			EventManager.Instance.pushEvent(eve,FennoDexApplication.Instance.gameObject);
		}
		else if(bCtrl.battleType == BattleType.BT_PVE_SKY){
			GameEvent eve = LuaUtil.createGameEvent("Game.SwitchScene");
			eve.Param.Add("sceneName","Sky");
			EventManager.Instance.pushEvent(eve,FennoDexApplication.Instance.gameObject);
		}
		else if(bCtrl.battleType == BattleType.BT_PVE_KING){
			
			GameEvent eve = LuaUtil.createGameEvent("Game.SwitchScene");
			eve.Param.Add("sceneName","Home");
			EventManager.Instance.pushEvent(eve,FennoDexApplication.Instance.gameObject);
		}
		else if(bCtrl.battleType == BattleType.BT_PVP_ARENA){
			GameEvent eve = LuaUtil.createGameEvent("Game.SwitchScene");
			eve.Param.Add("sceneName","PvpScene");
			EventManager.Instance.pushEvent(eve,FennoDexApplication.Instance.gameObject);
		}
		else if(bCtrl.battleType == BattleType.BT_PVE_GUARDIAN){
			
			// Guardian, wild and guild battle types call switchScene directly instead of pushing a
			// Game.SwitchScene event as the branches above do.
			FennoDexApplication.switchScene("GuildScene",null);
		}
		else if(bCtrl.battleType == BattleType.BT_PVE_WILD){
			FennoDexApplication.switchScene("WildAdventure",null);
		}
		else if(bCtrl.battleType == BattleType.BT_PVE_GUILDBATTLE_GUARDIAN 
			 || bCtrl.battleType == BattleType.BT_PVE_GUILDBATTLE_NPC
			 || bCtrl.battleType == BattleType.BT_PVP_GUILDBATTLE_HERO){
			
			FennoDexApplication.switchScene("GuildCombat",null);
		}
		
		/**
		 * 好友助战状态改变
		 **/
		if(FennoDexApplication.Instance.Variables.ContainsKey("team_friend")){
			Dictionary<string,DHero> team = FennoDexApplication.Instance.Variables["team_friend"] as Dictionary<string,DHero>;
			DPlayerProfile playerData = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
			DHero heroData;
			// The assist-state request is sent only when the team holds a friend entry, but
			// team_friend is removed either way, so a later battle starts without a borrowed hero.
			if(team.TryGetValue("friend",out heroData)){
				HttpRequest req = HttpRequest.createInstance(typeof(MSocialOperation));
				req.HandleMessage = handleMessage;
				MSocialOperation reqData = req.RequestData as MSocialOperation;
				reqData.OpType = MSocialOperationConstants.ASSIST_CHANGE_STATE;
				reqData.PlayerId = playerData.Id_I;
				reqData.FriendPlayerId = heroData.OwnerId_K;
				HttpTransport.Instance.post(req);
				
				UIManager.waiting.show();
			}
			
			FennoDexApplication.Instance.Variables.Remove("team_friend");
		}
		
		UIManager.Instance.popAllUI();
	}
	
	/// <summary>
	/// Completes the assist request by running the message-extension check, merging a returned
	/// friend into FriendList, and hiding the waiting indicator that onClick showed.
	/// </summary>
	private void handleMessage(IRequest req){
		MSocialOperation resData = MessageUtil.getResponseData(req) as MSocialOperation;
		DFriend friend = resData.Friend;
		
		K0Util.instance.checkMessageExtension(resData);
		
		if(friend != null){
			//好友助战状态改变
			K0Util.instance.updatePlayerData("FriendList",friend);
		}
		
		UIManager.waiting.hide();
	}
}
