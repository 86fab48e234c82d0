/*
 * Downloads text files from the settingtxt set after the game has started, using the same steps as
 * the bundle download but with no version or level checks. StartPreDownLoad asks the server for
 * the remote file list and hands the reply text to DownloadRemoteAssetFileDown.
 * CheckNeedUpdateAsset compares that list with the built-in settingtxt list and queues added or
 * changed files. StartOneModeDownload chooses CDN or server per attempt. SuccessHandler stores the
 * remote list in AssetFileToolManager without writing it to disk.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using FennoDex.Resource;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Application;

/// <summary>
/// 用于进入游戏后动态下载settingtxt里的文本.
/// </summary>
public class DynamicSetttingTxtDownload : AssetResDownloadTool
{

    public List<AssetCell> igonres = new List<AssetCell>();

    /// <summary>
    /// Counts attempts per saveFileName, so the first try can use the CDN and later tries use the
    /// server.
    /// </summary>
    protected Dictionary<string, int> fileLoadCount = new Dictionary<string, int>();

    public DynamicSetttingTxtDownload()
    {

    }


    /// <summary>
    /// Unlike the bundle download, any remote list is accepted whatever its app version or version
    /// number.
    /// </summary>
    protected override bool CheckNeedUpdateAsset()
    {
        //获取远程apk配置信息
        if (remoteAssetFileTool == null)
        {
            UnityEngine.Debug.LogError("remote txt config null");
            return false;
        }

        // Compare远程和本地的assetFileTool（这个remote 是下载下来的res_config ）
        List<AssetCell> change, add, delete;
        // The comparison is made against the built-in settingtxt list, not the static resource
        // list.
        AssetFileTool.Compare(AssetFileToolManager.innerSettingTxtAssetFileTool, remoteAssetFileTool, out delete, out add, out change);

        // exceptAppver增加or修改后的asset.
        List<AssetCell> exceptAppver = new List<AssetCell>();
        exceptAppver.AddRange(add);
        exceptAppver.AddRange(change);

        foreach (var ac in exceptAppver)
        {
            var exeac = ac;
            bool earse = false;

            // When no download is needed but earse is set, the temp copy is moved over the saved
            // file.
            if (CheckIfDownload(exeac, ref earse))
            {
                if (!preDownLoadList.Contains(exeac))
                    preDownLoadList.Add(exeac);

                Debug.LogWarning("数据包需要更新的的bundle数据为:"
                            + exeac.path + " saveFileName:" + exeac.saveFileName);
            }
            else if (earse)
            {
                FileUtils.MoveCoverage(this.localTmpSavePath + "/"
                            + exeac.saveFileName, this.localSavePath + "/"
                            + exeac.saveFileName);
            }
        }

        // Returns true only when at least one file is queued.
        return preDownLoadList.Count > 0;
    }


    protected override void SuccessHandler()
    {
        downLoadState = DownLoadState.COMPLETE;
        if (remoteAssetFileTool == null)
            return;

        // The list is only kept in memory here, not saved to a file.
        AssetFileToolManager.remoteSettingTxtAssetFileTool = remoteAssetFileTool;
    }

    // 获取远程文件目录
    public override void StartPreDownLoad()
    {
        downLoadState = DownLoadState.PREDOWNLOADING;
        Debug.LogWarning("check settting txt");

        var req = FileRequest.createInstance();
        req.Url = this.remoteServerPath;
        var dic = req.RequestData as Dictionary<string, string>;
        // The server is queried by fileName, with no platform key, because setting text is the
        // same on all platforms.
        dic.Add("fileName", this.assetFileToolName);
        req.HandleMessage = (ret_req) =>
        {
            using (var ms = req.ResponseData as MemoryStream)
            {
                ms.Position = 0;
                var sr = new StreamReader(ms);
                var assetfileTool = sr.ReadToEnd();
                DownloadRemoteAssetFileDown(assetfileTool);
            }
        };

        HttpTransport.Instance.post(req);

    }

    protected override void StartOneModeDownload(AssetResSignalDownloadTool asdt)
    {
        if (!fileLoadCount.ContainsKey(asdt.ac.saveFileName))
        {
            fileLoadCount[asdt.ac.saveFileName] = 0;
        }

        ++fileLoadCount[asdt.ac.saveFileName];
        // Example: the first attempt for a file goes to the CDN's /settingtxt/ folder; the second
        // attempt, or any attempt with no CDN path, uses the server with a fileName query.
        if (fileLoadCount[asdt.ac.saveFileName] <= 1 && !string.IsNullOrEmpty(this.remoteCdnPath))
        {
            asdt.StartWWWDownload(this.remoteCdnPath + "/settingtxt/" + asdt.ac.saveFileName);
        }
        else
        {
            asdt.StartWWWDownload(this.remoteServerPath + "?fileName=" + asdt.ac.saveFileName);
        }

    }
}
