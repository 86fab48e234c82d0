// Stand-in for the Unity engine (a host program, not rebuilt here): the application's paths and
// platform. The paths are settable by the start (player/) and by tests.
using System;
using System.IO;

namespace UnityEngine
{
	/// <summary>Where the game's data lies and what it runs on.</summary>
	public static partial class Application
	{
		public static string dataPath = Path.Combine(AppContext.BaseDirectory, "Assets");
		public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-persistent");
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string version = "1.0";
		public static int targetFrameRate { get; set; } = 30;
		public static bool runInBackground { get; set; }
		public static bool isPlaying { get { return true; } }
		/// <summary>No editor here: the game runs as a player.</summary>
		public static bool isEditor { get { return false; } }

		/// <summary>Set by Quit; the start stops running frames once it is set.</summary>
		public static bool quitRequested;

		public static void Quit() { quitRequested = true; }

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}
}
