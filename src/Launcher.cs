/*
 * Boots the game client. It reads the gate address and launch options from PlayerPrefs, then runs
 * two coroutines side by side: one picks a resolvable server URL, the other loads the packaged and
 * local resource configs, the launcher bundle and the string table. The two meet through
 * resolveUrlComplete, which LoadLanguage waits on before ConfigAndRunningGame loads the Launch
 * bundle. launchCallback then instantiates the Launch prefab under the application object and
 * publishes it and its SceneController in the shared Variables dictionary. SwitchLanguage reloads
 * the strings later and makes every language-aware UI component run Start again.
 */
using System.Collections;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Loader;
using FennoDex.Resource;
using FennoDex.Util;
using TELROLIX.Native;

public class Launcher : MonoBehaviour
{
	public bool isDebug;
	public bool isLoadFromLocal;
	public string gateIp;
	public string configUrlFile;
	public GameObject frame;
	public GameObject remoteObj;
	/// <summary>
	/// Set to false when URL resolution begins and to true at its end on every branch; LoadLanguage
	/// polls it each frame.
	/// </summary>
	private bool resolveUrlComplete;
	public string version = "0.0.0";
	public string language = "cht";

	public Launcher()
	{
	}

	private void Awake()
	{
		// The seed is the current second of the minute, so it takes only 60 distinct values, 0 to
		// 59.
		UnityEngine.Random.seed = System.DateTime.Now.Second;
		Application.targetFrameRate = 25;
		Application.runInBackground = true;
		// Hidden by default; Start shows it only when no gate address is stored.
		remoteObj.SetActive(false);
	}

	private void Start()
	{
		gateIp = PlayerPrefs.GetString("GateIp", string.Empty);
		configUrlFile = PlayerPrefs.GetString("configUrlFile", string.Empty);
		// With no stored gate address nothing else starts here, and the launch sequence waits
		// until launch is called.
		if (gateIp.Equals(string.Empty))
		{
			remoteObj.SetActive(true);
		}
		else
		{
			launch();
		}
	}

	public void launch()
	{
		Debug.Log("---------launch game---------");
		string enableChannelSdkText = PlayerPrefs.GetString("EnableChannelSDK", "false");
		// bool.Parse accepts only "true" or "false", ignoring case, and throws a FormatException
		// for any other stored text.
		bool enableChannelSdk = bool.Parse(enableChannelSdkText);
		Debug.Log("---------" + PlayerPrefs.GetString("VersionName") + "---------");
		Debug.Log("---------gate ip is " + gateIp + "---------");
		Debug.Log("---------configUrlFile ip is " + configUrlFile + "---------");
		Debug.Log("---------channel sdk enable status is " + enableChannelSdk + "---------");
		if (enableChannelSdk)
		{
			NativeCaller.initSdk("this args is not used!");
		}
		remoteObj.SetActive(false);
		// debug and execute_newb are stored as ints, and only the value 1 becomes true;
		// execute_newb defaults to on, debug to off.
		FennoDexApplication.Instance.Constant["debug"] = PlayerPrefs.GetInt("debug", 0) == 1;
		FennoDexApplication.Instance.Constant["load_from_local"] = false;
		FennoDexApplication.Instance.Constant["execute_newb"] = PlayerPrefs.GetInt("execute_newb", 1) == 1;
		FennoDexApplication.Instance.Variables["ChannelId"] = PlayerPrefs.GetString("ChannelId");
		// Language precedence is the saved language, then default_language, then this component's
		// language field.
		K0Util.language = PlayerPrefs.GetString("language", PlayerPrefs.GetString("default_language", language));
		Debug.Log("---------language is " + K0Util.language + "---------");
		// Both coroutines run concurrently, and LoadLanguage joins them by waiting on
		// resolveUrlComplete.
		StartCoroutine(loadConfigUrlIp());
		StartCoroutine(loadConfigVersionFile());
	}

	private bool DnsResolve(string fullIp)
	{
		string host = fullIp.Replace("http://", string.Empty);
		host = host.Replace("https://", string.Empty);
		int slashIndex = host.IndexOf('/');
		// The > 0 tests leave a slash or colon at index 0 in place.
		if (slashIndex > 0)
		{
			host = host.Substring(0, slashIndex);
		}
		int colonIndex = host.IndexOf(':');
		if (colonIndex > 0)
		{
			host = host.Substring(0, colonIndex);
		}
		try
		{
			IPHostEntry entry = Dns.GetHostEntry(host);
			if (entry.AddressList.Length >= 1)
			{
				Debug.LogWarning("host:" + host + " ip :" + entry.AddressList[0].ToString());
				return true;
			}
		}
		catch (System.Exception e)
		{
			Debug.LogError(e.Message + ":hostUrl:" + host);
		}
		return false;
	}

	private IEnumerator loadConfigUrlIp()
	{
		resolveUrlComplete = false;
		// The gate address is published first, so it stays the url unless a resolvable replacement
		// is found below.
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "url", gateIp);
		if (!DnsResolve(gateIp))
		{
			if (configUrlFile.Equals(string.Empty))
			{
				Debug.LogError("may be this url is not exist! default confit url is nor resolve:" + gateIp);
				LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "url", gateIp);
			}
			else
			{
				// Fallback when the gate host does not resolve: the config file is downloaded and
				// its first line is taken as a replacement gate URL.
				WWW www = new WWW(configUrlFile);
				yield return www;
				if (www.isDone && www.error == null)
				{
					string serverConfigUrl = gateIp;
					using (StreamReader reader = new StreamReader(new MemoryStream(www.bytes)))
					{
						// An empty file makes ReadLine return null, so the original gate address
						// is tried again.
						serverConfigUrl = reader.ReadLine() ?? gateIp;
					}
					// The replacement is used only if it resolves; otherwise url keeps the gate
					// address.
					if (DnsResolve(serverConfigUrl))
					{
						Debug.Log("---------new gate ip is " + serverConfigUrl + "---------");
						LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "url", serverConfigUrl);
					}
					else
					{
						Debug.LogError("may be this url is not exist! server config url is not resolve!:" + serverConfigUrl);
					}
				}
				else
				{
					Debug.LogError("could not connect configurlip:" + configUrlFile);
				}
			}
		}
		// Reached on every branch, including failed downloads and lookups, so the wait in
		// LoadLanguage can end.
		resolveUrlComplete = true;
	}

	/// <summary>
	/// Loads three configs in order: the packaged resource config, an optional local one in
	/// ResourceManager.localPath, and the packaged setting-text config. After that it loads the
	/// launcherAssets bundle and starts LoadLanguage from that bundle's callback.
	/// </summary>
	private IEnumerator loadConfigVersionFile()
	{
		string path = "file://" + Application.streamingAssetsPath + "/res/res_config.txt";
		if (Application.platform == RuntimePlatform.Android)
		{
			path = Application.streamingAssetsPath + "/res/res_config.txt";
		}
		WWW www = new WWW(path);
		yield return www;
		if (www.isDone && www.error == null)
		{
			AssetFileToolManager.innerStaticAssetFileTool = AssetFileTool.LoadFromString(www.text);
		}
		else
		{
			Debug.LogError(www.error);
		}
		www.Dispose();

		if (File.Exists(ResourceManager.localPath + "/res_config.txt"))
		{
			path = "file://" + ResourceManager.localPath + "/res_config.txt";
			www = new WWW(path);
			yield return www;
			if (www.isDone && www.error == null)
			{
				AssetFileTool localTool = AssetFileTool.LoadFromString(www.text);
				// The local config becomes remoteAssetFileTool only when it is at least as new as
				// the packaged one and built for the same app version. For example, local version
				// 5 against packaged 4 with equal appVersion is taken, and local version 3 is
				// ignored.
				if (localTool.version >= AssetFileToolManager.innerStaticAssetFileTool.version && localTool.appVersion == AssetFileToolManager.innerStaticAssetFileTool.appVersion)
				{
					AssetFileToolManager.remoteAssetFileTool = localTool;
				}
			}
			else
			{
				Debug.LogError(www.error);
			}
			www.Dispose();
		}

		path = "file://" + Application.streamingAssetsPath + "/settingtxt/settingtxt_config.txt";
		if (Application.platform == RuntimePlatform.Android)
		{
			path = Application.streamingAssetsPath + "/settingtxt/settingtxt_config.txt";
		}
		www = new WWW(path);
		yield return www;
		if (www.isDone && www.error == null)
		{
			AssetFileToolManager.innerSettingTxtAssetFileTool = AssetFileTool.LoadFromString(www.text);
		}
		else
		{
			Debug.LogError(www.error);
		}
		www.Dispose();

		// LoadLanguage relies on the setting-text config loaded above, so it starts only once
		// launcherAssets has loaded.
		ResourceManager.Instance.loadBundle("launcherAssets", new ResourceManager.Callback(delegate(string bundleName)
		{
			StartCoroutine(LoadLanguage());
		}));
	}

	/// <summary>
	/// Loads the string table for K0Util.language from one of two places. useInnerSettingTxt, set
	/// by GetRealSettingTxtMd5FileName, picks either the packaged setting-text folder or
	/// ResourceManager.localSettingTxtPath.
	/// </summary>
	private IEnumerator LoadLanguage0()
	{
		bool useInnerSettingTxt = false;
		string stringMd5FileName = AssetFileToolManager.GetRealSettingTxtMd5FileName("string_" + K0Util.language + ".json", out useInnerSettingTxt);
		string stringFile = "string_" + K0Util.language + ".json";
		string[] parts = stringFile.Split(new char[] { '.' });
		// The loader class is chosen from the file extension: "string_cht.json" splits into
		// "string_cht" and "json", giving "JsonLoader", which is then created by reflection.
		string clsName = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(parts[parts.Length - 1]) + "Loader";
		BaseLoader loader = System.Activator.CreateInstance(System.Type.GetType(clsName)) as BaseLoader;
		loader.FileName = stringFile;
		if (useInnerSettingTxt)
		{
			string path = string.Empty;
			if (Application.platform == RuntimePlatform.Android)
			{
				path = Application.streamingAssetsPath + "/settingtxt/" + stringMd5FileName;
			}
			else
			{
				path = "file://" + Application.streamingAssetsPath + "/settingtxt/" + stringMd5FileName;
			}
			WWW www = new WWW(path);
			yield return www;
			using (MemoryStream content = new MemoryStream(www.bytes))
			{
				loader.loadFromStream(content);
			}
			www.Dispose();
		}
		else
		{
			loader.loadFromFile(ResourceManager.localSettingTxtPath, stringMd5FileName);
			// Yields once so this branch also takes a coroutine step for the caller.
			yield return null;
		}
	}

	private IEnumerator LoadLanguage()
	{
		// Strings load first; then the coroutine checks the flag each frame until URL resolution
		// is done.
		yield return StartCoroutine(LoadLanguage0());
		while (!resolveUrlComplete)
		{
			yield return null;
		}
		ConfigAndRunningGame();
	}

	private void ConfigAndRunningGame()
	{
		ResourceManager.Instance.loadBundle("Launch", new ResourceManager.Callback(launchCallback));
	}

	private void launchCallback(string name)
	{
		// The prefab comes from the Launch bundle loaded just before this callback.
		UnityEngine.Object prefab = ResourceManager.Instance.loadFromBundle("Launch", "Launch.prefab");
		GameObject launchRoot = UnityEngine.Object.Instantiate(prefab) as GameObject;
		launchRoot.name = "Launch";
		launchRoot.transform.parent = FennoDexApplication.Instance.transform;
		// Resetting the local transform puts the root at its parent's origin with the parent's
		// rotation and scale.
		launchRoot.transform.localPosition = Vector3.zero;
		launchRoot.transform.localRotation = Quaternion.identity;
		launchRoot.transform.localScale = Vector3.one;
		SceneController sceneController = launchRoot.GetComponent<SceneController>();
		// These Variables entries expose the scene name, root object, transform and controller to
		// code that reads the shared dictionary.
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "current_scene", "Launch");
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "LaunchRoot", launchRoot);
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "LaunchTransform", launchRoot.transform);
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "SceneCtrl", sceneController);
		// The launcher frame is hidden only once the Launch scene is in place.
		frame.SetActive(false);
	}

	public void SwitchLanguage(string new_language)
	{
		// Set before the reload, since LoadLanguage0 reads K0Util.language to choose the file.
		K0Util.language = new_language;
		StartCoroutine(SwitchLanguage0());
	}

	private IEnumerator SwitchLanguage0()
	{
		yield return StartCoroutine(LoadLanguage0());
		UISpriteLanguage[] spriteLanguages = UnityEngine.Object.FindObjectsOfType<UISpriteLanguage>();
		if (spriteLanguages != null)
		{
			foreach (UISpriteLanguage spriteLanguage in spriteLanguages)
			{
				// SendMessage re-runs each component's Start method after the new strings are
				// loaded.
				spriteLanguage.SendMessage("Start");
			}
		}
		UITextLanguageController[] textLanguages = UnityEngine.Object.FindObjectsOfType<UITextLanguageController>();
		if (textLanguages != null)
		{
			foreach (UITextLanguageController textLanguage in textLanguages)
			{
				textLanguage.SendMessage("Start");
			}
		}
	}
}
