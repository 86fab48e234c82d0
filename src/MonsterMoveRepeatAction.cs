/*
 * Repeating monster movement that sets a random idle pause between moves.
 */
using FennoDex.Action;
using FennoDex.Event;
using System;
using UnityEngine;

public class MonsterMoveRepeatAction: MoveRepeatAction {

	public MonsterMoveRepeatAction() {
	
	}

	public override void execute (IEvent e)
	{
		base.execute (e);

	}

	void onFinished() {
		// Both bounds are ints, so Unity's integer Range returns a whole number from 0 to 4.
		float idle = UnityEngine.Random.Range(0, 5);
		setIdleDuration(idle);
	}
}
