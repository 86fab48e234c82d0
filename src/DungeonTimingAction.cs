using FennoDex.Action;

/// <summary>
/// Timing action for one dungeon under the home city. When the event's delay has passed,
/// onTimingFinish runs in place of finishing, so a subclass does its work (such as asking the
/// server for the dungeon's state) and calls finish itself when that work is done.
/// </summary>
public class DungeonTimingAction : TimingAction
{
	/// <summary>The dungeon whose timer this is; set by the subclass from the event.</summary>
	protected DungeonController dungeonCtrl;

	protected override void handleInvoke()
	{
		onTimingFinish();
	}

	/// <summary>
	/// Called each time the delay has passed. The base does nothing.
	/// </summary>
	protected virtual void onTimingFinish()
	{
	}
}
