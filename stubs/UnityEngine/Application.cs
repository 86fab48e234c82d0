// Stand-in for the Unity engine (a host program, not rebuilt here): the application's paths and
// platform. The paths are settable by the start (player/) and by tests.
using System;
using System.IO;

namespace UnityEngine
{
	/// <summary>Where the game's data lies and what it runs on.</summary>
	public static class Application
	{
		public static string dataPath = Path.Combine(AppContext.BaseDirectory, "Assets");
		public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-persistent");
	}
}
