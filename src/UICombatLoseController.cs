/*
 * Shows the defeat panel. init reads the BattleController from the shared "BattleRoot" object,
 * plays the lose sound, disables restart for king PvE and arena battles and shows fuzi for arena
 * battles. Each navigation method pushes a "Game.TaskGuide" event with its own functionName on the
 * application object, then pops all UI.
 */
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using com.model.thrift.game;
using UnityEngine;

public class UICombatLoseController : UIController {
	
	public UIButton restartBattleButton;
	
	public bool isWildFinish { get; set; }
	
	public GameObject fuzi;
	
	private BattleController battleCtrl;
	
	public override void init(object param){
		GameObject battleRoot = FennoDexApplication.Instance.Variables["BattleRoot"] as GameObject;
		BattleController battleController = battleRoot.GetComponent<BattleController>();
		AudioManager.instance.playUiSound("lose",this.gameObject);
		if(battleController.battleType == BattleType.BT_PVE_KING  || battleController.battleType == BattleType.BT_PVP_ARENA){
			this.restartBattleButton.isEnabled = false;
		}
		
		if(battleController.battleType == BattleType.BT_PVP_ARENA){
			this.fuzi.gameObject.SetActive(true);
		}
	}
	
	public void goToSummonHero() {
		GameEvent ge = LuaUtil.createGameEvent("Game.TaskGuide");
		ge.Param.Add("functionName","state-1");
		EventManager.Instance.pushEvent(ge, FennoDexApplication.Instance.gameObject);
		UIManager.Instance.popAllUI();
	}
	
	public void goToHeroBag() {
		GameEvent ge = LuaUtil.createGameEvent("Game.TaskGuide");
		ge.Param.Add("functionName","state-6");
		EventManager.Instance.pushEvent(ge, FennoDexApplication.Instance.gameObject);
		UIManager.Instance.popAllUI();
	}
}
