/// <summary>
/// The battle's ordinary state: heroes and monster fight on through their own states, with no
/// battle-level behaviour of its own. It is the first state of a PVE battle, and pushing it ends a
/// special state such as OT, whose onExit sets the fight back up.
/// </summary>
public class BattleStateNormal : BattleState {
	public BattleStateNormal() {
		name = "NORMAL";
	}
}
