using FennoDex.StateMachine;

/// <summary>
/// The state machine of a HeroController: each hero state pushed gets this FSM, and through it the
/// controller it drives.
/// </summary>
public class HeroFSM : BattleRoleFSM
{
	public HeroController ctrl { get; set; }

	public override void pushState(State s, bool runEnter)
	{
		HeroState state = s as HeroState;
		if (state != null)
		{
			state.fsm = this;
		}
		base.pushState(s, runEnter);
	}
}
