/*
 * Resets the role's actions and plays the chuchang entrance animation. An animation event whose
 * part after the first dash is over pushes NORMAL, and zhen or zhen2 shakes the camera.
 */
using System;
using FennoDex.Application;

public class MonsterToBeginState : MonsterState {
	BattlePVEController battleCtrl;
	
    public MonsterToBeginState() {
        name = "Begin";
    }

	public override void handleAnimationEvent(string eve) {
		// The part before the dash is not checked, and a name without a dash makes Substring
		// throw.
		int key = eve.IndexOf ("-");
		string key1 = eve.Substring (0, key);
		string key2 = eve.Substring (key + 1);
		
		if (key2.Equals ("over")) {
			fsm.ctrl.pushState("NORMAL");
		} else if (key2.Equals ("zhen")) {
			battleCtrl.shockScreen("CameraShake");
		} else if (key2.Equals ("zhen2")) {
			battleCtrl.shockScreen("CameraShake");
		}
	}

    public override void onEnter() {
		fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

    	// battleCtrl is null unless ctrlRoot is a BattlePVEController.
    	battleCtrl = fsm.ctrl.ctrlRoot as BattlePVEController;
    	fsm.ctrl.setBaseAnimation("chuchang", 1f);
    }
		
	public override void run() {
	}

	public override void onExit() {
	}
}
