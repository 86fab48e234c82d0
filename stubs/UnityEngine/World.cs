// Stand-in for the Unity engine (a host program, not rebuilt here): input axes and the phase of a
// touch, as the scene cameras' dragging reads them. Nothing moves unless a test sets it.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Where a touch is in its life: put down, moving, held still, lifted or cancelled.</summary>
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public partial struct Touch
	{
		public TouchPhase phase { get; set; }
	}

	public static partial class Input
	{
		/// <summary>Current value of each named axis (e.g. "Mouse X", the pointer's move this frame).</summary>
		public static Dictionary<string, float> axes { get; set; } = new Dictionary<string, float>();

		/// <summary>The axis's current value, 0 for an axis that is not set.</summary>
		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}
	}
}
