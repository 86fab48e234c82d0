/*
 * Opens the combat prepare UI with enemy and battle types chosen from the current scene name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Log;
using FennoDex.Event;

public class ShowCombatPrepareDelegate : UIDelegate {
	
	public UIController uiRoot = null;
	
	private void onClick(GameObject obj){
		Dictionary<string,object> param = new Dictionary<string,object>();
		
		string currentScene = FennoDexApplication.Instance.Variables["current_scene"] as string;
		// PvpScene, World, WildAdventure and KingSeason each add an enemy type and a battle type.
		// Any other scene adds neither.
		if(currentScene.Equals("PvpScene")){
			param.Add("EnemyType",BattleEnemyType.BET_PVP);
			param.Add("BattleType",BattleType.BT_PVP_ARENA);
		}else if(currentScene.Equals("World")){
			param.Add("EnemyType",BattleEnemyType.BET_MONSTER);
			param.Add("BattleType",BattleType.BT_PVE_WORLD);
		}else if(currentScene.Equals("WildAdventure")){
			param.Add("EnemyType",BattleEnemyType.BET_MONSTER);
			param.Add("BattleType",BattleType.BT_PVE_WILD);
		}else if(currentScene.Equals("KingSeason")){
			param.Add("EnemyType",BattleEnemyType.BET_MONSTER);
			param.Add("BattleType",BattleType.BT_PVP_KINGDOM_SEASON);
		}
		// EnemyFood is added only when uiRoot is a UICombatLevelsController.
		if(uiRoot is UICombatLevelsController ){
			UICombatLevelsController ctrl = uiRoot as UICombatLevelsController;
			param.Add("EnemyFood",ctrl.enemyFood);
		}
		
		UIManager.pushUI("Global","UICombatPrepare",param);
	}
}
