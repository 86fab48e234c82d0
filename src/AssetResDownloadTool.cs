using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Brings a folder of downloaded files up to a remote file list. A subclass fetches the list
/// (StartPreDownLoad) and hands its text to DownloadRemoteAssetFileDown, says which files are
/// needed (CheckNeedUpdateAsset fills preDownLoadList) and where each comes from
/// (StartOneModeDownload); the caller then calls Tick until the state is COMPLETE or PREERROR.
/// Tick downloads a few files at a time and tries a failed file again, up to MAX_TRY times; when
/// all are in, SuccessHandler ends the download. Any error ends it in PREERROR with
/// remoteAssetFileTool dropped, so the caller goes on with the lists it had and the files already
/// in place.
/// </summary>
public abstract class AssetResDownloadTool
{
	public enum DownLoadState
	{
		NONE,
		PREDOWNLOADING,
		PREERROR,
		DOWNLOADING,
		COMPLETE,
	}

	// Files downloading at the same time.
	public const int MAX_DOWNLOADING = 3;

	// Downloads of one file before the whole download gives up.
	public const int MAX_TRY = 3;

	public DownLoadState downLoadState = DownLoadState.NONE;

	// The list fetched from the server, null until it is read (and after an error).
	public AssetFileTool remoteAssetFileTool;

	// The files CheckNeedUpdateAsset finds missing.
	protected List<AssetCell> preDownLoadList = new List<AssetCell>();

	protected string localSavePath;
	protected string localTmpSavePath;
	protected string remoteServerPath;
	protected string assetFileToolName;
	protected string remoteCdnPath;

	private List<AssetResSignalDownloadTool> waitingList = new List<AssetResSignalDownloadTool>();
	private List<AssetResSignalDownloadTool> downloadingList = new List<AssetResSignalDownloadTool>();
	private List<AssetResSignalDownloadTool> completeList = new List<AssetResSignalDownloadTool>();
	private float downloadStartTime;

	public void Init(string localSavePath, string localTmpSavePath, string remoteServerPath, string assetFileToolName, string remoteCdnPath)
	{
		this.localSavePath = localSavePath;
		this.localTmpSavePath = localTmpSavePath;
		this.remoteServerPath = remoteServerPath;
		this.assetFileToolName = assetFileToolName;
		this.remoteCdnPath = remoteCdnPath;
		downLoadState = DownLoadState.NONE;
		remoteAssetFileTool = null;
		preDownLoadList.Clear();
		waitingList.Clear();
		downloadingList.Clear();
		completeList.Clear();
	}

	/// <summary>Compares remoteAssetFileTool with the local list; true when files must be downloaded.</summary>
	protected abstract bool CheckNeedUpdateAsset();

	/// <summary>Called once every needed file is in place; sets the state to COMPLETE.</summary>
	protected virtual void SuccessHandler()
	{
		downLoadState = DownLoadState.COMPLETE;
	}

	/// <summary>Requests the remote list; its text goes to DownloadRemoteAssetFileDown.</summary>
	public abstract void StartPreDownLoad();

	/// <summary>Starts the download of one file from the address it comes from.</summary>
	protected abstract void StartOneModeDownload(AssetResSignalDownloadTool asdt);

	/// <summary>
	/// True when the file is not in the save folder under its saved name. erase is set when it is
	/// not there but lies whole in the tmp folder, where an earlier run left it: it only needs
	/// moving.
	/// </summary>
	protected bool CheckIfDownload(AssetCell ac, ref bool erase)
	{
		erase = false;
		if (File.Exists(localSavePath + "/" + ac.saveFileName))
		{
			return false;
		}
		if (File.Exists(localTmpSavePath + "/" + ac.saveFileName))
		{
			erase = true;
			return false;
		}
		return true;
	}

	/// <summary>
	/// Reads the fetched list text and starts the downloads it needs, or finishes at once when none
	/// is needed. An empty or unreadable list ends in PREERROR.
	/// </summary>
	protected void DownloadRemoteAssetFileDown(string listText)
	{
		try
		{
			if (string.IsNullOrWhiteSpace(listText))
			{
				throw new InvalidDataException("empty list");
			}
			preDownLoadList.Clear();
			remoteAssetFileTool = AssetFileTool.LoadFromString(listText);
			if (!CheckNeedUpdateAsset())
			{
				Finish();
				return;
			}
			waitingList.Clear();
			downloadingList.Clear();
			completeList.Clear();
			foreach (AssetCell ac in preDownLoadList)
			{
				waitingList.Add(new AssetResSignalDownloadTool(ac, localTmpSavePath, localSavePath));
			}
			downloadStartTime = Time.realtimeSinceStartup;
			downLoadState = DownLoadState.DOWNLOADING;
		}
		catch (Exception e)
		{
			Debug.LogError("read remote list " + assetFileToolName + " failed: " + e.Message);
			Error();
		}
	}

	/// <summary>
	/// Follows the running downloads, starts waiting ones up to MAX_DOWNLOADING, tries failed ones
	/// again and finishes when all are in. Does nothing unless the state is DOWNLOADING.
	/// </summary>
	public void Tick()
	{
		if (downLoadState != DownLoadState.DOWNLOADING)
		{
			return;
		}
		for (int i = 0; i < downloadingList.Count; i++)
		{
			AssetResSignalDownloadTool asdt = downloadingList[i];
			asdt.Tick();
			if (asdt.state == AssetResSignalDownloadTool.State.COMPLETE)
			{
				downloadingList.RemoveAt(i--);
				completeList.Add(asdt);
			}
			else if (asdt.state == AssetResSignalDownloadTool.State.ERROR)
			{
				downloadingList.RemoveAt(i--);
				if (asdt.tryCount >= MAX_TRY)
				{
					Debug.LogError("download " + asdt.ac.saveFileName + " failed " + asdt.tryCount + " times, stop");
					Error();
					return;
				}
				waitingList.Add(asdt);
			}
		}
		while (downloadingList.Count < MAX_DOWNLOADING && waitingList.Count > 0)
		{
			AssetResSignalDownloadTool asdt = waitingList[0];
			waitingList.RemoveAt(0);
			downloadingList.Add(asdt);
			StartOneModeDownload(asdt);
		}
		if (downloadingList.Count == 0 && waitingList.Count == 0)
		{
			Finish();
		}
	}

	/// <summary>Bytes per second since the downloads started.</summary>
	public float GetDownloadSpeed()
	{
		float elapsed = Time.realtimeSinceStartup - downloadStartTime;
		if (elapsed <= 0f)
		{
			return 0f;
		}
		return GetDownloadedSize() / elapsed;
	}

	/// <summary>Bytes received: the whole of the finished files and the part of the running ones.</summary>
	public long GetDownloadedSize()
	{
		long size = 0;
		foreach (AssetResSignalDownloadTool asdt in completeList)
		{
			size += asdt.totalSize;
		}
		foreach (AssetResSignalDownloadTool asdt in downloadingList)
		{
			size += asdt.downloadedSize;
		}
		return size;
	}

	/// <summary>Bytes of all the downloads, as far as known: a file counts once its size is known.</summary>
	public long GetTotalSize()
	{
		long size = 0;
		foreach (AssetResSignalDownloadTool asdt in completeList)
		{
			size += asdt.totalSize;
		}
		foreach (AssetResSignalDownloadTool asdt in downloadingList)
		{
			size += asdt.totalSize;
		}
		foreach (AssetResSignalDownloadTool asdt in waitingList)
		{
			size += asdt.totalSize;
		}
		return size;
	}

	/// <summary>
	/// Stops the running downloads. Files already unpacked in the tmp folder are moved in by the next
	/// run (see CheckIfDownload).
	/// </summary>
	public void OnApplicationQuit()
	{
		StopAll();
	}

	private void Finish()
	{
		try
		{
			SuccessHandler();
		}
		catch (Exception e)
		{
			Debug.LogError("finish " + assetFileToolName + " failed: " + e.Message);
			Error();
		}
	}

	private void Error()
	{
		StopAll();
		remoteAssetFileTool = null;
		downLoadState = DownLoadState.PREERROR;
	}

	private void StopAll()
	{
		foreach (AssetResSignalDownloadTool asdt in downloadingList)
		{
			asdt.Stop();
		}
		downloadingList.Clear();
		waitingList.Clear();
	}
}
