using FennoDex.Action;

/// <summary>
/// Timing of a battle in a dungeon under the home city: it keeps the label the battle's time shows
/// on (text), and when the event's delay has passed onFinish runs, then the action finishes.
/// </summary>
public class DungeonBattleStateAction : TimingAction
{
	/// <summary>The label that shows the battle's time.</summary>
	public UILabel text { get; set; }

	protected override void handleInvoke()
	{
		onFinish();
		finish();
	}

	/// <summary>Called when the delay has passed. The base does nothing.</summary>
	protected virtual void onFinish()
	{
	}
}
