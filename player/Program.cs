// The start: does what Unity does for the entry scene, and no more. It makes the entry object
// with FennoDexApplication and Launcher (and the child objects the Launcher's fields name), takes
// PlayerPrefs from the command line, then runs frames until the game quits or the frame limit.
using System;
using System.IO;
using FennoDex.Application;
using UnityEngine;

/// <summary>The program: command line, entry object, frame loop, and a closing summary of the state reached.</summary>
public static class Program
{
	private const string Usage = "usage: player [--gate URL] [--language CODE] [--frames N] [--data DIR]";

	public static int Main(string[] args)
	{
		string gate = null;
		string language = null;
		int frames = 500;
		string data = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		for (int i = 0; i < args.Length; i++)
		{
			string value = i + 1 < args.Length ? args[i + 1] : null;
			switch (args[i])
			{
			case "--gate": gate = value; i++; break;
			case "--language": language = value; i++; break;
			case "--frames": frames = int.Parse(value); i++; break;
			case "--data": data = value; i++; break;
			default:
				Console.Error.WriteLine(Usage);
				return 2;
			}
		}

		UnityEngine.Application.streamingAssetsPath = Path.GetFullPath(data);
		UnityEngine.Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-player");
		if (gate != null)
			PlayerPrefs.SetString("GateIp", gate);
		if (language != null)
			PlayerPrefs.SetString("language", language);

		GameObject entry = CreateEntry();
		for (int frame = 0; frame < frames && !UnityEngine.Application.quitRequested; frame++)
			Engine.RunFramesUntil(() => false, 1);
		Summary(entry);
		return 0;
	}

	/// <summary>
	/// The entry scene's object: made inactive so that the Launcher's fields are set before its
	/// Awake, as the scene's data would have them.
	/// </summary>
	public static GameObject CreateEntry()
	{
		GameObject entry = new GameObject("Scene");
		entry.SetActive(false);
		entry.AddComponent<FennoDexApplication>();
		Launcher launcher = entry.AddComponent<Launcher>();
		launcher.frame = Child(entry, "frame");
		launcher.remoteObj = Child(entry, "remoteObj");
		entry.SetActive(true);
		return entry;
	}

	private static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform, false);
		return child;
	}

	private static void Summary(GameObject entry)
	{
		FennoDexApplication app = FennoDexApplication.Instance;
		object scene;
		app.Variables.TryGetValue("current_scene", out scene);
		AssetFileTool res = AssetFileToolManager.innerStaticAssetFileTool;
		AssetFileTool settings = AssetFileToolManager.innerSettingTxtAssetFileTool;
		LitJson.JsonData strings = app.Config.ContainsKey("string") ? app.Config["string"] as LitJson.JsonData : null;
		Transform launch = entry.transform.Find("Launch");
		Console.WriteLine("res_config: " + (res == null ? "not read" : "version " + res.version + ", " + res.assetCells.Count + " bundles"));
		Console.WriteLine("settingtxt_config: " + (settings == null ? "not read" : "version " + settings.version + ", " + settings.assetCells.Count + " files"));
		Console.WriteLine("strings: " + (strings == null ? "none" : strings.Count + " in Config[\"string\"]"));
		Console.WriteLine("Launch: " + (launch == null ? "not placed" : "placed under " + entry.name));
		Console.WriteLine("current_scene = " + (scene ?? "(none)"));
		Console.WriteLine("address panel: " + (entry.transform.Find("remoteObj").gameObject.activeSelf ? "shown" : "hidden"));
	}
}
