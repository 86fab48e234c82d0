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

	/// <summary>A wait that holds while keepWaiting is true.</summary>
	public abstract partial class CustomYieldInstruction : System.Collections.IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	/// <summary>An operation that finishes later; coroutines wait until isDone.</summary>
	public partial class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1f : 0f; } }
		public bool allowSceneActivation { get; set; }
		public int priority { get; set; }
	}
}
