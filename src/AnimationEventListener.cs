using UnityEngine;

/// <summary>
/// Sits beside an Animator and passes the events its animation clips send (a clip's end, a hit
/// frame, named by the clip) on to the callback that the screen or role playing it has set.
/// </summary>
public class AnimationEventListener : MonoBehaviour
{
	/// <summary>
	/// Receives the name of the event a clip sent, such as "over".
	/// </summary>
	public delegate void EVENT_CALLBACK(string eve);

	/// <summary>
	/// Set by whoever plays the animation; replaced, not added to, on each set.
	/// </summary>
	public EVENT_CALLBACK callback;

	/// <summary>
	/// Called by the animation clips at their events; an event with no callback set is dropped.
	/// </summary>
	public void handleAnimationEvent(string eve)
	{
		if (callback != null)
		{
			callback(eve);
		}
	}
}
