/// <summary>
/// Monster state that knows its MonsterFSM and may react to animation events.
/// </summary>
public class MonsterState : FennoDex.StateMachine.State {
	public MonsterState() {
    }

    public MonsterFSM fsm { get; set; }

	public virtual void handleAnimationEvent(string eve) {
	}
}
