/*
 * Keeps static references to inner and remote asset manifests, for asset bundles and for setting
 * texts, and resolves each requested name to the saved file to load. A name uses the inner copy
 * unless the remote manifest lists it with a different hash code or the inner one lacks it. The
 * remote bundle manifest and its list of cells are replaced together through
 * UpdateRemoteAssetFileTool. The inner manifests are dereferenced without null checks in the name
 * lookups, so they must be assigned before those run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AssetFileToolManager
{
	public static AssetFileTool innerSettingTxtAssetFileTool;

	public static AssetFileTool remoteSettingTxtAssetFileTool;

	public static AssetFileTool innerStaticAssetFileTool;

	public static AssetFileTool remoteAssetFileTool;

	/// <summary>
	/// Cells handed in with the latest remote manifest; HasAssetCellNotDownload scans their load
	/// levels.
	/// </summary>
	private static List<AssetCell> igonres;

	public static void UpdateRemoteAssetFileTool(AssetFileTool _remoteAssetFileTool, List<AssetCell> acs)
	{
		AssetFileToolManager.remoteAssetFileTool = _remoteAssetFileTool;
		// A fresh list is built, so later changes to the caller's list do not leak in.
		AssetFileToolManager.igonres = new List<AssetCell>();
		AssetFileToolManager.igonres.AddRange(acs);
	}

	/// <summary>
	/// Matches the half-open range (preLev, currentLev]: with preLev 1 and currentLev 3, levels 2
	/// and 3 count but 1 does not. Returns false before any update.
	/// </summary>
	public static bool HasAssetCellNotDownload(int preLev, int currentLev)
	{
		if (AssetFileToolManager.igonres == null)
		{
			return false;
		}
		foreach (AssetCell current in AssetFileToolManager.igonres)
		{
			if (current.loadLevel > preLev && current.loadLevel <= currentLev)
			{
				return true;
			}
		}
		return false;
	}

	public static string GetRealAssetBundleMd5FileName(string bundleName, out bool useInnerAssetBundle)
	{
		// Lookups use the full key, so "ui" becomes "ui.unity3d".
		if (!bundleName.EndsWith(".unity3d"))
		{
			bundleName += ".unity3d";
		}
		AssetCell assetCell = null;
		AssetCell assetCell2 = null;
		AssetFileToolManager.innerStaticAssetFileTool.assetCells.TryGetValue(bundleName, out assetCell);
		if (AssetFileToolManager.remoteAssetFileTool != null)
		{
			AssetFileToolManager.remoteAssetFileTool.assetCells.TryGetValue(bundleName, out assetCell2);
		}
		// Neither manifest knows the name: the bare name is returned and flagged as not inner.
		if (assetCell2 == null)
		{
			if (assetCell == null)
			{
				useInnerAssetBundle = false;
				return bundleName;
			}
			useInnerAssetBundle = true;
			return assetCell.saveFileName;
		}
		else
		{
			if (assetCell == null)
			{
				useInnerAssetBundle = false;
				return assetCell2.saveFileName;
			}
			// Different hashes mean the content changed, so the remote file wins.
			if (assetCell.hashCode != assetCell2.hashCode)
			{
				useInnerAssetBundle = false;
				return assetCell2.saveFileName;
			}
			useInnerAssetBundle = true;
			return assetCell.saveFileName;
		}
	}

	public static string GetRealSettingTxtMd5FileName(string settingTxtName, out bool useInnerSettingTxt)
	{
		AssetCell value = null;
		AssetCell assetCell = null;
		AssetFileToolManager.innerSettingTxtAssetFileTool.assetCells.TryGetValue(settingTxtName, out value);
		if (AssetFileToolManager.remoteSettingTxtAssetFileTool != null)
		{
			AssetFileToolManager.remoteSettingTxtAssetFileTool.assetCells.TryGetValue(settingTxtName, out assetCell);
		}
		if (assetCell == null)
		{
			if (value == null)
			{
				useInnerSettingTxt = false;
				return settingTxtName;
			}
			useInnerSettingTxt = true;
			return value.saveFileName;
		}
		else
		{
			if (value == null)
			{
				useInnerSettingTxt = false;
				return assetCell.saveFileName;
			}
			if (value.hashCode != assetCell.hashCode)
			{
				useInnerSettingTxt = false;
				return assetCell.saveFileName;
			}
			useInnerSettingTxt = true;
			return value.saveFileName;
		}
	}

	/// <summary>
	/// Remote manifest takes priority over inner; -1 means neither is set.
	/// </summary>
	public static int GetCurrentResVersion()
	{
		if (AssetFileToolManager.remoteAssetFileTool != null)
		{
			return AssetFileToolManager.remoteAssetFileTool.version;
		}
		if (AssetFileToolManager.innerStaticAssetFileTool != null)
		{
			return AssetFileToolManager.innerStaticAssetFileTool.version;
		}
		return -1;
	}

	public static int GetCurrentSettingVersion()
	{
		if (AssetFileToolManager.remoteSettingTxtAssetFileTool != null)
		{
			return AssetFileToolManager.remoteSettingTxtAssetFileTool.version;
		}
		if (AssetFileToolManager.innerSettingTxtAssetFileTool != null)
		{
			return AssetFileToolManager.innerSettingTxtAssetFileTool.version;
		}
		return -1;
	}
}
