/*
 * Brings the setting text files up to date from the server, then loads each through a loader class
 * chosen by file extension. execute starts the downloader and the TickUpdate coroutine. TickUpdate
 * polls the download and then runs LoadTxt before finishing. The loading bar spends its first 20%
 * on the download and the remaining 80% on loading files.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;
using com.model.thrift.global;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Resource;
using FennoDex.Loader;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex.Network.Http.Request;
using System.Threading;
using LitJson;

public class SettingTxtUpdateAction : NormalAction 
{
	private float preloadingVal = 0f;
	private DynamicSetttingTxtDownload drdl;
	/// <summary>
	/// Relative path appended to Variables["url"] to form the download address.
	/// </summary>
	private string settingTxtUrl = "/file/service/settingtxt/download";


	public override void execute (IEvent e)
	{
		base.execute (e);
		UIManager.loading.setValue(0);
		UIManager.loading.ShowTips(JsonUtil.getString("loading.checksetting"));
		DRootConfig rootConfig = FennoDexApplication.Instance.Config["DRootConfig"] as DRootConfig;
		drdl = new DynamicSetttingTxtDownload();
		drdl.Init (ResourceManager.localSettingTxtPath,ResourceManager.localSettingTxtTmpPath,FennoDexApplication.Instance.Variables["url"]+settingTxtUrl,"settingtxt_config.txt",rootConfig.DownloadUrl);
		drdl.StartPreDownLoad ();
		StartCoroutine (TickUpdate());
	}



	IEnumerator TickUpdate()
	{
		string downloadsetting = JsonUtil.getString("loading.downloadsetting");
		bool tick = true;
		// Polls every 0.1 s; COMPLETE and PREERROR both end the loop, so loading proceeds even
		// after a pre-download error.
		while (tick) {
			drdl.Tick();
			if (drdl.downLoadState == AssetResDownloadTool.DownLoadState.COMPLETE || drdl.downLoadState == AssetResDownloadTool.DownLoadState.PREERROR) {
				break;
			}
			if(drdl.downLoadState == AssetResDownloadTool.DownLoadState.DOWNLOADING)
			{
				float speed = drdl.GetDownloadSpeed();
				// Sizes are shown in decimal megabytes (bytes × 0.001 × 0.001) and speed in KB/s.
				UIManager.loading.ShowTips(downloadsetting+ "(" + (drdl.GetDownloadedSize () * 0.001f * 0.001f).ToString ("f02") + "MB/" + (drdl.GetTotalSize () * 0.001f * 0.001f).ToString ("f02") + "MB)" + "(" + (speed * 0.001f).ToString ("f02") + " KB/S)");
				// The download fills 0–0.2 of the bar: 5 MB of 10 MB gives 0.1.
				UIManager.loading.setValue(0.2f * (drdl.GetDownloadedSize () * 1.0f / (drdl.GetTotalSize () * 1.0f)));
			}
			yield return new WaitForSeconds (0.1f);
		}
		UIManager.loading.setValue(0.2f);
		Debug.LogWarning ("update done");
		yield return StartCoroutine(LoadTxt ());	
		this.finish();
	}


	IEnumerator LoadTxt()
	{ 		
		JsonData str = new JsonData ();		
		UIManager.loading.ShowTips(JsonUtil.getString("loading.loadsetting"));
		float start = Time.unscaledTime;
		int loadCount = 0;
		// Uses the remote file list if the download produced one, otherwise the list built into
		// the app.
		AssetFileTool current = drdl.remoteAssetFileTool != null ? drdl.remoteAssetFileTool : AssetFileToolManager.innerSettingTxtAssetFileTool;
		int maxCount = current.assetCells.Count;
		foreach (AssetCell ac in current.assetCells.Values) {
			loadCount ++;
			string[] split = ac.path.Split ('.');
			// The loader class comes from the last dot segment, title-cased plus "Loader", so
			// "x.json" needs a JsonLoader type that Type.GetType can find.
			string clsName = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase (split [split.Length - 1]) + "Loader";
			BaseLoader loader = Activator.CreateInstance (Type.GetType (clsName)) as BaseLoader;
			loader.FileName = ac.path;
			// A downloaded copy wins. String JSON files are loaded only for the current language,
			// judged by whether the part before the first dot ends with K0Util.language.
			if (File.Exists(ResourceManager.localSettingTxtPath+ac.saveFileName)){
				if (ac.path.EndsWith (".json") && ac.path.StartsWith ("string") && !split[0].EndsWith(K0Util.language)) {
					continue;
				}
				loader.loadFromFile(ResourceManager.localSettingTxtPath,ac.saveFileName);
				yield return null;
			}else{
				// With no downloaded copy, string JSON files are skipped entirely and other files
				// are read from StreamingAssets.
				if (ac.path.EndsWith (".json") && ac.path.StartsWith ("string")) {
					continue;
				}
				string path = string.Empty;				
				if(Application.platform == RuntimePlatform.Android)
				{
					path = Application.streamingAssetsPath + "/settingtxt/" + ac.saveFileName;
				}else{	
					path = "file://" + Application.streamingAssetsPath + "/settingtxt/" + ac.saveFileName; 
				}
				WWW www = new WWW(path);
				yield return www;		
				using(MemoryStream content = new MemoryStream(www.bytes)){
					loader.loadFromStream(content);
				}
				www.Dispose();
			}
			// Skipped files do not update the bar; loaded ones move it from 0.2 towards 1 in
			// proportion to loadCount.
			UIManager.loading.setValue((0.2f + 0.8f * (loadCount * 1.0f / maxCount)));
		}		
		Debug.LogWarning ("load done:" + (Time.unscaledTime - start));
		UIManager.loading.setValue(1);
	}


	/// <summary>
	/// Passes application quit on to the downloader if one was started.
	/// </summary>
	public void OnApplicationQuit()
	{
		if (drdl != null) {
			drdl.OnApplicationQuit ();
		}
	}
}
