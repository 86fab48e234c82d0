/// <summary>
/// Base for hero states. The owning HeroFSM sets fsm when the state is pushed.
/// </summary>
public class HeroState : FennoDex.StateMachine.State
{
	public HeroState()
	{
	}

	public HeroFSM fsm { get; set; }
}
