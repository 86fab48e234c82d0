/// <summary>
/// Base for hero states. The owning HeroFSM sets fsm when the state is pushed. Animation events
/// are ignored unless a state overrides handleAnimationEvent.
/// </summary>
public class HeroState : FennoDex.StateMachine.State
{
	public HeroState()
	{
	}

	public HeroFSM fsm { get; set; }

	public virtual void handleAnimationEvent(string eve)
	{
	}
}
