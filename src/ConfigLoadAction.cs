/*
 * Brings the local config files up to date and then loads them. execute posts a request for the
 * version file, and handleMessage reads its file-name-to-md5 map. It queues a download for each
 * file whose md5 is neither current nor already on disk, and lists each kept file for loading.
 * Each download ends in updateCallback, and after the last one loadFormLocal starts asyncLoad,
 * which reads, decrypts and parses the listed files one at a time before LoadDone calls finish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Loader;
using com.model.thrift.@global;
using System;

public class ConfigLoadAction : NormalAction
{
	/// <summary>
	/// Total progress steps, made of pending downloads plus files to load, so each step adds 1/sum
	/// to the bar: with 5 kept files of which 2 need downloading, sum is 2 + 5 = 7 and the bar ends
	/// at 7/7.
	/// </summary>
	private int sum;
	
	private float startTime;
	
	public float loadingValue = 0.3f;
	
	private string fileUrl = "/file/service/config/download";
	
	private string versionFileName = "config_version.json";
	
	/// <summary>
	/// md5 values still to be loaded, in the order the version map gave them; asyncLoad always
	/// takes the first one.
	/// </summary>
	private List<string> fileList = new List<string>();
	
	/// <summary>
	/// Maps each md5 in fileList back to its file name, which asyncLoad needs to choose a loader.
	/// </summary>
	private Dictionary<string,string> fileDic = new Dictionary<string,string>();
	
	//updateFileDic[cdn_key] = file_name
	private Dictionary<string,string> updateFileDic = new Dictionary<string, string>();
	
	/// <summary>
	/// Folder for downloaded config files, each stored with its md5 as the file name.
	/// </summary>
	private string configFilePath
	{
		get
		{
			return Application.persistentDataPath + "/download/config/";
		}
	}
	
	public override void execute (IEvent e)
	{
		base.execute (e);
		
		UIManager.loading.setValue(0f);

		LitJson.JsonData strData = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
		
		UIManager.loading.ShowTips(JsonUtil.getString("loading.loadconfig"));
		
		//request config_ver json file
		FennoDex.Network.Http.Request.FileRequest req = FennoDex.Network.Http.Request.FileRequest.createInstance();
		req.Url = FennoDexApplication.Instance.Variables["url"] + fileUrl;
		Dictionary<string,string> requestData = req.RequestData as Dictionary<string,string>;
		requestData.Add("fileName",versionFileName);
		
		req.HandleMessage = handleMessage;
		FennoDex.Network.Http.HttpTransport.Instance.post(req);
	}
	
	private void handleMessage(FennoDex.Network.Http.Request.IRequest req)
	{
		//last file MD5 value
		Dictionary<string,object> lastFile2MD5 = new Dictionary<string, object>();
		
		using(System.IO.MemoryStream res = req.ResponseData as System.IO.MemoryStream)
		{
			res.Position = 0;
			System.IO.StreamReader sr = new System.IO.StreamReader(res);
			string json = sr.ReadToEnd();
			lastFile2MD5 = fastJSON.JSON.Instance.ToObject(json) as Dictionary<string,object>;
		}
		
		startTime = Time.unscaledTime;
		
		foreach(string key in lastFile2MD5.Keys)
		{
			// Of the string tables only the one for the current language is kept: with language
			// "en" only string_en.json passes, and with an empty language only string.json.
			if(key.EndsWith(".json") && key.StartsWith("string"))
			{
				string fileName = "string"+(K0Util.language.Equals(string.Empty) ? string.Empty : "_" + K0Util.language) +".json";
				if(!fileName.Equals(key))
				{
					continue;
				}
			}
			//the md5 is the new file's md5 value
			string md5 = lastFile2MD5[key].ToString();
			
			string filePath = configFilePath+md5;
			
			string originFilePath = Application.streamingAssetsPath+"/config/"+md5;
			
			string localfile_MD5;
			// TryGetValue leaves localfile_MD5 null for a file never recorded, so such a file
			// always counts as changed.
			FennoDexApplication.Instance.File2MD5.TryGetValue(key,out localfile_MD5);
			//if it's not current file in local file dir
			if(localfile_MD5 != md5)
			{
				//no files in file_Dir, start download
				if(!System.IO.File.Exists(filePath))
				{
					Debug.LogWarning("----------update file "+md5+"----------");
						
					updateFileDic.Add(md5,key);
					StartCoroutine(updateFile(md5));
				}
				else
				{
					// The wanted version is already on disk from an earlier run, so it is only
					// marked as current.
					Debug.LogWarning("--------use downloaded file:"+md5);
					FennoDexApplication.Instance.File2MD5[key] = md5;
				}
			}
			fileList.Add(md5);
			// Dictionary.Add throws on a repeated md5, so each kept entry needs its own md5; files
			// needing a download are listed here too, because every file is loaded after the
			// downloads.
			fileDic.Add(md5,key);
		}
		sum = updateFileDic.Count + fileList.Count;
		
		// With nothing to download, loading starts at once; otherwise the last updateCallback
		// starts it.
		if(updateFileDic.Count == 0)
		{
			loadFormLocal();
		}
	}
	
	/// <summary>
	/// The CDN is tried first; on any error the file is fetched from the game server through
	/// BaseLoader.downLoadFile, which also reports to updateCallback.
	/// </summary>
	private IEnumerator updateFile(string md5)
	{
		DRootConfig root = FennoDexApplication.Instance.Config["DRootConfig"] as DRootConfig;
		
		// first，try CDN
		WWW www = new WWW(root.DownloadUrl+"/config/"+md5);
		yield return www ;
		if(www.error == null && www.isDone)
		{
			Debug.Log("download file"+md5+"from cdn");
			using(System.IO.MemoryStream res = new System.IO.MemoryStream(www.bytes))
			{
				byte[] fdata = res.ToArray();
				FileUtil.CreateBinaryFile(configFilePath,md5,fdata);
			}

			updateCallback(md5);
		}
		// second, try game server
		else
		{
			Debug.LogError("cdn download error");
			string baseUrl = (string)FennoDexApplication.Instance.Variables["url"];
			string url = baseUrl + fileUrl;
			FennoDex.Loader.BaseLoader.downLoadFile(url,md5,updateCallback);
		}
	}
	
	//updateFile callback--------start
	public void updateCallback(string md5)
	{
		//get file name by its md5
		string fileName = updateFileDic[md5];
		
		//get the md5 file current version 
		string currentFileMD5 = PlayerPrefs.GetString(fileName);

		// The copy named by the md5 that PlayerPrefs holds for this file is deleted when it
		// differs from the one just fetched.
		if(!currentFileMD5.Equals(md5))
		{
			//delete current file
			FileUtil.DeleteFile(configFilePath,currentFileMD5);
		}
		
		// The new md5 becomes current, the download leaves the queue and the bar moves one step;
		// when this was the last pending download, loading begins.
		FennoDexApplication.Instance.File2MD5[fileName] = md5;
		updateFileDic.Remove(md5);
		UIManager.loading.addValue(1f/sum);

		if(updateFileDic.Count == 0)
		{
			loadFormLocal();
		}
	}
	//updateFile callback--------end
	
	//load file from client------------start
	// load from local file or from streamingAssets
	private void loadFormLocal()
	{
		if(fileList.Count == 0)
		{
			LoadDone();
		}
		else
		{
			StartCoroutine(asyncLoad(fileList[0]));
		}
	}
	
	private IEnumerator asyncLoad(string md5)
	{
		string path = string.Empty;
		// A downloaded copy takes precedence over the one shipped in streamingAssets.
		if(System.IO.File.Exists(configFilePath+md5))
		{
			// In the Windows editor persistentDataPath starts with a drive letter, hence the third
			// slash in the file URL.
			if(Application.platform == RuntimePlatform.WindowsEditor)
			{
				path = "file:///"+configFilePath+md5;
			}
			else
			{
				path = "file://"+configFilePath+md5;
			}
		}
		else
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				path = Application.streamingAssetsPath+"/config/"+md5;
			}
			else
			{
				path = "file://"+Application.streamingAssetsPath+"/config/"+md5;
			}
		}
		
		WWW www = new WWW(path);
		yield return www;
		if(www.isDone && www.error == null)
		{

			byte[] data = www.bytes;
			// The bytes become a string for DESDecrypt, and the decrypted text is turned back into
			// UTF-8 bytes for the loader.
			string str = System.Text.Encoding.Default.GetString(data);
			string fileContent = K0Util.DESDecrypt(str,K0Util.desPassword);
			byte[] fileData = System.Text.Encoding.UTF8.GetBytes(fileContent);
				
			try
			{
				using(System.IO.MemoryStream content = new System.IO.MemoryStream(fileData))
				{
					//how to get file_name by it's md5
					string fileName = fileDic[md5];

					string[] split = fileName.Split('.');
					// The loader class name is the file extension in title case plus "Loader",
					// found through Type.GetType: a name ending in .json gives JsonLoader.
					string clsName = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(split[split.Length - 1]) + "Loader";
					BaseLoader loader = Activator.CreateInstance(Type.GetType(clsName)) as BaseLoader;
					loader.FileName = fileName;
					loader.loadFromStream(content);
				}
			}catch(Exception e)
			{
				// A failing loader is only logged; the file still leaves the list so the chain
				// continues.
				Debug.LogError(e.Message);
			}
			// The md5 leaves fileList after a read, so the next pass moves on to the next file.
			fileList.Remove(md5);
			fileDic.Remove(md5);
			UIManager.loading.addValue(1f/sum);
		}
		else
		{
			// A failed read is logged and counted as done, so one missing file does not stop the
			// rest.
			Debug.LogWarning(www.error);
			fileList.Remove(md5);
			fileDic.Remove(md5);
			UIManager.loading.addValue(1f/sum);
		}

		if(fileList.Count == 0)
		{
			LoadDone();
		}
		else
		{
			StartCoroutine(asyncLoad(fileList[0]));
		}
	}
	
	private void LoadDone()
	{
		// Logs the seconds since handleMessage set startTime, then ends the action.
		Debug.LogWarning("load time:"+(Time.unscaledTime - startTime));
		finish();
	}
	//load file from client--------end
}
