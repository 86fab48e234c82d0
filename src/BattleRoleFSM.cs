/*
 * A per-role stack state machine: only the top state runs, and pushing a new state exits the old
 * top but leaves it on the stack.
 */
using System;
using FennoDex.StateMachine;

public class BattleRoleFSM : FSM
{
	public BattleRoleFSM ()
	{
	}
	
	public virtual void pushState (FennoDex.StateMachine.State s, bool runEnter)
	{
		if (stateStack.Count != 0) {
			State top = stateStack.Peek ();
			top.onExit ();
		}
		
		if (runEnter) {
			s.onEnter ();
		}
		
		
		stateStack.Push (s);
	}
	
	
	public virtual void run ()
	{
		if (stateStack.Count != 0) {
			State topState = stateStack.Peek ();
			
			topState.run ();
		}
	}
	
	
	public override void clearState ()
	{
		State topState = this.getCurState ();
		// If the current state is DIE, the method returns early, so a dead role keeps its stack
		// and no state's onExit is called.
		if (null == topState || topState.name.Equals ("DIE")) {
			return;
		}
		
		foreach (State s in stateStack) {
			s.onExit ();
		}
		
		this.stateStack.Clear ();
		
		
	}
}
