// Stand-in for the Unity engine (a host program, not rebuilt here): what a coroutine may yield.
namespace UnityEngine
{
	/// <summary>Base of the values a coroutine yields to wait.</summary>
	public partial class YieldInstruction
	{
	}

	/// <summary>Resumes the coroutine once t seconds of game time have passed.</summary>
	public sealed partial class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		internal float until = -1f;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Resumes the coroutine in the next frame.</summary>
	public sealed partial class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>Resumes the coroutine in the next frame.</summary>
	public sealed partial class WaitForFixedUpdate : YieldInstruction
	{
	}

	/// <summary>An operation that finishes later; coroutines wait until isDone.</summary>
	public partial class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1f : 0f; } }
	}
}
