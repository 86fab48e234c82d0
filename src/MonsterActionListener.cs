/*
 * Pops the MOVE state of the monster on the same GameObject when a Game.MoveTo action finishes;
 * other event names are ignored.
 */
using System;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.StateMachine;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class MonsterActionListener: ActionListener {

	public MonsterActionListener() {
	}
	
	public override void onActionFinished (string eventName)
	{
		MonsterController monsterCtrl = gameObject.GetComponent<MonsterController> ();
		State curState = monsterCtrl.getCurState ();
		// curState is fetched but not used; only MoveTo has an effect.
		if (eventName.Equals ("Game.MoveTo")) {
			monsterCtrl.popState ("MOVE");
		} 

	}
}
