using UnityEngine;
using FennoDex.Action;

/// <summary>
/// Timing action for one building of the home city. When the event's delay has passed, onFinish
/// runs in place of finishing, so a subclass does its work (such as asking the server for the
/// building's state) and calls finish itself when that work is done.
/// </summary>
public class BuildingTimingAction : TimingAction
{
	/// <summary>The building whose timer this is.</summary>
	public GameObject buildingObject;

	protected override void handleInvoke()
	{
		onFinish();
	}

	/// <summary>
	/// Called each time the delay has passed. The base does nothing.
	/// </summary>
	public virtual void onFinish()
	{
	}
}
