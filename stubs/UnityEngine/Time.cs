// Stand-in for the Unity engine (a host program, not rebuilt here): game time. Every frame run by
// Engine.RunFrames advances it by one fixed step (frameLength), so timings are exact and repeatable.
namespace UnityEngine
{
	/// <summary>The game's clock.</summary>
	public static partial class Time
	{
		/// <summary>Seconds each frame advances the clock by.</summary>
		public static float frameLength = 0.02f;

		public static float time { get; internal set; }
		public static float deltaTime { get { return frameLength * timeScale; } }
		public static float unscaledTime { get; internal set; }
		public static float unscaledDeltaTime { get { return frameLength; } }
		public static float fixedDeltaTime { get { return frameLength; } set { frameLength = value; } }
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}
}
