/*
 * Handles the battle pause button. Clicks are refused with an error while the tutorial state
 * machine is running. When the battle UI is running and the battle cannot pause itself, it opens
 * the UIBattleBoss popup and freezes the battle. Freezing stops the animators of the live units in
 * teamTable 2 and 3, pauses team 2's skill balls, sets timeScale to 0 and clears the UI's running
 * flag.
 */
using System;
using FennoDex.Delegate;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;

public class PauseGameDelegate : UIDelegate
{
		public GameObject uiRoot;
		private bool paused;
	
		public PauseGameDelegate ()
		{
		}
	
		public void onClick (GameObject obj)
		{
			if (NewbFSM.instance.isRunning) {
				UIManager.Instance.popErrorDlg ("ui.confirm.error.you are in newb");
				return;
			}
			GameObject battleControllerRoot = FennoDexApplication.Instance.Variables ["BattleRoot"] as GameObject;
			BattleController battleCtrl = battleControllerRoot.GetComponent<BattleController> ();
			UIBattleController ctrl = uiRoot.GetComponent<UIBattleController> ();
			// Acts only when the battle is running (the UI's running flag) and cannot pause itself;
			// in that case the boss popup is shown.
			if (ctrl.running && !battleCtrl.canPause) {
				GameEvent evt = LuaUtil.createGameEvent ("Game.PopUI");
				evt.Param.Add ("uiName", "UIBattleBoss");
				evt.Param.Add ("bundleName", "Battle");
				evt.Param.Add ("param", ctrl);
				EventManager.Instance.pushEvent (evt, FennoDexApplication.Instance.gameObject);
				if (paused) {
					Time.timeScale = BattleController.battleTimeScale;
					paused = true;
				} else {
					for (int i = 0; i < battleCtrl.teamTable[2].Count; i++) {
						// A unit counts as live when curBattle[2] is above 0 and its state name is
						// not "DIE"; other units are left untouched.
						if (battleCtrl.teamTable [2] [i].curBattle [2] > 0 && !battleCtrl.teamTable [2] [i].getCurStateName ().Equals ("DIE")) {
							battleCtrl.teamTable [2] [i].avatorCtrl.getComponent ("A-MO-1").GetComponent<tk2dSpriteAnimator> ().Stop ();

							//灵界的技能球暂停

							Transform ball = battleCtrl.teamTable [2] [i].avatorCtrl.getComponent ("ae-4").transform.FindChild ("ball-" + battleCtrl.teamTable [2] [i].giftType);
							if (ball != null) {
								ball.GetComponent<SkillBallController> ().pause ();
							}
						}
					}
					for (int i = 0; i < battleCtrl.teamTable[3].Count; i++) {
						if (battleCtrl.teamTable [3] [i].curBattle [2] > 0 && !battleCtrl.teamTable [3] [i].getCurStateName ().Equals ("DIE")) {
							battleCtrl.teamTable [3] [i].avatorCtrl.getComponent ("A-MO-1").GetComponent<tk2dSpriteAnimator> ().Stop ();
						}
					}
					
					// A timeScale of 0 stops all deltaTime-driven motion. Clearing running makes a
					// later click fail the running check.
					Time.timeScale = 0;
					ctrl.running = false;
				}
			}
		}
}
