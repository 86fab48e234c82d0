/*
 * A battle-level state machine that holds the battle controller and gives itself to every state it
 * pushes, so that states reach the controller through battleFsm.
 */
using FennoDex.StateMachine;

public class BattleFSM : FSM
{
	
	
	public BattleFSM (BattlePVEController battleCtrl)
	{
		this.battleCtrl = battleCtrl;
	}
	
	public BattlePVEController battleCtrl { get; set;}
	
	public override void pushState (FennoDex.StateMachine.State s, bool runEnter)                                                                                                                                                                                                                                                                                                                                              
	{
		if (stateStack.Count != 0) {
			State top = stateStack.Peek ();
			top.onExit ();
		}
		// s must be a BattleState, because the result of the cast is used without a check;
		// battleFsm is set before onEnter so that enter code can already read the controller.
		BattleState curState = s as BattleState;
		curState.battleFsm = this;
		
		if (runEnter) {
			curState.onEnter ();
		}
		
		
		stateStack.Push (curState);
	}
}
