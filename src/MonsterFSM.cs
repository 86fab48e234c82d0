using FennoDex.StateMachine;

/// <summary>
/// The state machine of a MonsterController: each monster state pushed gets this FSM, and through
/// it the controller it drives. As a role FSM it keeps a DIE state when cleared.
/// </summary>
public class MonsterFSM : BattleRoleFSM
{
	public MonsterController ctrl { get; set; }

	public override void pushState(State s, bool runEnter)
	{
		MonsterState state = s as MonsterState;
		if (state != null)
		{
			state.fsm = this;
		}
		base.pushState(s, runEnter);
	}
}
