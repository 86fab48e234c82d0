using UnityEngine;

/// <summary>
/// Measures how long a step takes, in real seconds: beginTiming starts the clock, and each
/// endTiming gives the time since then.
/// </summary>
public static class RuntimeDetector
{
	private static float start;

	public static void beginTiming()
	{
		start = Time.realtimeSinceStartup;
	}

	public static float endTiming()
	{
		return Time.realtimeSinceStartup - start;
	}
}
