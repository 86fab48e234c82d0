using System;
using System.IO;
using FennoDex.Application;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// Starts each test the way the program starts: a fresh engine, the application object with
	/// FennoDexApplication, and the data paths in a folder of the test's own.
	/// </summary>
	public abstract class GameTestBase : IDisposable
	{
		protected readonly string dir;
		protected readonly GameObject appObject;
		protected readonly FennoDexApplication app;

		protected GameTestBase()
		{
			Engine.Reset();
			// The resource manager is a plain singleton: a fresh one for the fresh engine.
			typeof(FennoDex.Resource.ResourceManager).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
			dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			UnityEngine.Application.streamingAssetsPath = Path.Combine(dir, "StreamingAssets");
			UnityEngine.Application.persistentDataPath = Path.Combine(dir, "persistent");
			Directory.CreateDirectory(UnityEngine.Application.streamingAssetsPath);
			appObject = new GameObject("Scene");
			app = appObject.AddComponent<FennoDexApplication>();
		}

		/// <summary>
		/// Ships blank bundles in StreamingAssets/res, listed in the inner res list, and loads them
		/// through the resource manager as the game does.
		/// </summary>
		protected void LoadBundles(params string[] bundles)
		{
			app.Constant["load_from_local"] = false;
			string list = "version=1\nappVersion=1.0\n";
			foreach (string b in bundles)
			{
				WriteFile("StreamingAssets/res/" + b + ".unity3d", "");
				list += b + ".unity3d\th-" + b + "\t" + b + ".unity3d\t0\n";
			}
			AssetFileToolManager.innerStaticAssetFileTool = AssetFileTool.LoadFromString(list);
			int loaded = 0;
			foreach (string b in bundles)
				FennoDex.Resource.ResourceManager.Instance.loadBundle(b, name => loaded++);
			RunUntil(() => loaded == bundles.Length);
		}

		/// <summary>Writes a file under the test's folder and gives its path.</summary>
		protected string WriteFile(string relativePath, string text)
		{
			string path = Path.Combine(dir, relativePath);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
			return path;
		}

		protected static void RunUntil(Func<bool> done, int maxFrames = 3000)
		{
			Assert.True(Engine.RunFramesUntil(done, maxFrames), "condition not reached in " + maxFrames + " frames");
		}

		public virtual void Dispose()
		{
			Engine.Reset();
			try
			{
				Directory.Delete(dir, true);
			}
			catch (IOException)
			{
			}
		}
	}
}
