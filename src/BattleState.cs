/*
 * The base for battle-level states, holding their owning BattleFSM.
 */
using FennoDex.StateMachine;

public class BattleState : State
{
	public BattleState ()
	{
	}

	public BattleFSM battleFsm { get; set;}
}
