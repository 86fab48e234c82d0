/*
 * Checks both update paths against a local HTTP server that serves files from a folder under the
 * test directory. Setting text lists and their files go through SettingTxtUpdateAction, and
 * resource bundle lists go through DynamicResDownload. Each test ships an inner list and its
 * files, then places a remote list and the packed changed file in the server folder. It runs the
 * download until it ends and inspects the local download folder, app.Config and
 * AssetFileToolManager's lists. Setting files are served as zip archives and bundles as gzip
 * streams.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using com.model.thrift.game;
using com.model.thrift.global;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Resource;
using FennoDex.Util;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Updates from the game server stand-in: setting text files through SettingTxtUpdateAction,
	/// resource bundles through DynamicResDownload; each changed file arrives packed with
	/// SharpZipLib and is unpacked into the download folder.
	/// </summary>
	public class UpdateTests : GameTestBase
	{
		/// <summary>
		/// ServerFile places files under this relative path, and the code fetches them from the
		/// server url plus this path.
		/// </summary>
		private const string SettingTxtService = "file/service/settingtxt/download";
		// No game code names the resource download service; the tests pick this path.
		private const string ResService = "file/service/res/download";

		private GameServer.Server server;

		/// <summary>
		/// AssetFileToolManager's lists are static, so each test clears them first; otherwise one
		/// test's lists would carry into the next.
		/// </summary>
		public UpdateTests()
		{
			AssetFileToolManager.UpdateRemoteAssetFileTool(null, new List<AssetCell>());
			AssetFileToolManager.remoteSettingTxtAssetFileTool = null;
			AssetFileToolManager.innerSettingTxtAssetFileTool = null;
			AssetFileToolManager.innerStaticAssetFileTool = null;
			Directory.CreateDirectory(Path.Combine(dir, "server"));
			server = new GameServer.Server(Path.Combine(dir, "server"));
			// Port 0 lets the server bind any free port. The trailing slash is trimmed because
			// callers append "/" and a service path to the url.
			server.Start(0);
			app.Variables["url"] = server.Url.TrimEnd('/');
			DRootConfig root = new DRootConfig();
			// Starts with an empty DownloadUrl and no servers. The CDN test later points
			// DownloadUrl at a path that holds no files.
			root.DownloadUrl = "";
			root.Server = new List<DServer>();
			app.Config["DRootConfig"] = root;
		}

		public override void Dispose()
		{
			server.Stop();
			base.Dispose();
		}

		private void ServerFile(string relativePath, byte[] bytes)
		{
			string path = Path.Combine(dir, "server", relativePath);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, bytes);
		}

		/// <summary>
		/// Writes a single-entry zip in memory. ToArray runs after the using block, because
		/// disposing the ZipOutputStream writes the central directory that completes the archive.
		/// </summary>
		private static byte[] Zip(string name, string text)
		{
			MemoryStream ms = new MemoryStream();
			using (ZipOutputStream zip = new ZipOutputStream(ms))
			{
				zip.PutNextEntry(new ZipEntry(name));
				byte[] content = Encoding.UTF8.GetBytes(text);
				zip.Write(content, 0, content.Length);
				zip.CloseEntry();
			}
			return ms.ToArray();
		}

		/// <summary>
		/// Follows the same pattern as Zip: disposing the gzip stream writes its trailer before
		/// ToArray reads the bytes.
		/// </summary>
		private static byte[] GZip(string text)
		{
			MemoryStream ms = new MemoryStream();
			using (GZipOutputStream gzip = new GZipOutputStream(ms))
			{
				byte[] content = Encoding.UTF8.GetBytes(text);
				gzip.Write(content, 0, content.Length);
			}
			return ms.ToArray();
		}

		// ---- setting text files: SettingTxtUpdateAction with DynamicSetttingTxtDownload ----

		/// <summary>Records the fireKeys of finished actions.</summary>
		private class RecordingListener : ActionListener
		{
			public readonly List<string> finished = new List<string>();
			public override void onActionFinished(string eveName) { finished.Add(eveName); }
		}

		/// <summary>Ships names.txt (as names_h1.txt) with the inner list, as Launcher loads it.</summary>
		private void ShipNames()
		{
			// The shipped file is stored under its hashed name, names_h1.txt, which the inner list
			// maps from names.txt.
			WriteFile("StreamingAssets/settingtxt/names_h1.txt", "old-1\nold-2\n");
			// Each list line holds tab-separated fields: logical name, hash, stored file name, and
			// a number that the resource tests use as a player level.
			AssetFileToolManager.innerSettingTxtAssetFileTool = AssetFileTool.LoadFromString(
				"version=1\nappVersion=1.0\nnames.txt\th1\tnames_h1.txt\t0\n");
		}

		/// <summary>
		/// The remote list is one version above the shipped one and gives names.txt a new hash and
		/// file name.
		/// </summary>
		private const string NamesV2 = "version=2\nappVersion=1.0\nnames.txt\th2\tnames_h2.txt\t0\n";

		/// <summary>Fires SettingTxtUpdateAction by its event and runs frames until it finishes.</summary>
		private void RunSettingTxtUpdate()
		{
			GameObject holder = new GameObject("Holder");
			// The action runs under an ActionProcessor bound to its fire key. The listener on the
			// same holder records when it finishes, and RunUntil waits on that.
			ActionProcessor processor = holder.AddComponent<ActionProcessor>();
			RecordingListener listener = holder.AddComponent<RecordingListener>();
			SettingTxtUpdateAction action = new GameObject("SettingTxtUpdate").AddComponent<SettingTxtUpdateAction>();
			action.fireKey = "Game.SettingTxtUpdate";
			processor.actionList = new ActionCollection();
			processor.actionList.Param.Add(new ActionCollectionItem { Action = action });

			EventManager.Instance.pushEventAndExcute(LuaUtil.createGameEvent("Game.SettingTxtUpdate"), holder);
			RunUntil(() => listener.finished.Contains("Game.SettingTxtUpdate"));
		}

		[Fact]
		public void NewerSettingListFetchesTheChangedFileUnzipsItAndLoadsIt()
		{
			ShipNames();
			ServerFile(SettingTxtService + "/settingtxt_config.txt", Encoding.UTF8.GetBytes(NamesV2));
			ServerFile(SettingTxtService + "/names_h2.txt", Zip("names_h2.txt", "new-1\nnew-2\n"));

			RunSettingTxtUpdate();

			// After a successful update, the file sits unpacked under its new hashed name, the
			// temp folder is empty and the loading bar is full.
			Assert.Equal("new-1\nnew-2\n", File.ReadAllText(ResourceManager.localSettingTxtPath + "names_h2.txt"));
			Assert.Equal(new[] { "new-1", "new-2" }, (string[])app.Config["names"]);
			Assert.Equal(2, AssetFileToolManager.remoteSettingTxtAssetFileTool.version);
			Assert.Empty(Directory.GetFiles(ResourceManager.localSettingTxtTmpPath));
			Assert.Equal(1f, FennoDex.UI.UIManager.loading.value);
		}

		[Fact]
		public void SettingFileMissingOnTheCdnIsFetchedFromTheServer()
		{
			ShipNames();
			((DRootConfig)app.Config["DRootConfig"]).DownloadUrl = server.Url + "cdn";
			ServerFile(SettingTxtService + "/settingtxt_config.txt", Encoding.UTF8.GetBytes(NamesV2));
			ServerFile(SettingTxtService + "/names_h2.txt", Zip("names_h2.txt", "new-1\n"));

			RunSettingTxtUpdate();

			Assert.Equal(new[] { "new-1" }, (string[])app.Config["names"]);
		}

		[Fact]
		public void SettingFileThatCannotBeFetchedLeavesTheShippedTablesInUse()
		{
			ShipNames();
			ServerFile(SettingTxtService + "/settingtxt_config.txt", Encoding.UTF8.GetBytes(NamesV2));
			// Not an archive: unpacking fails on every try.
			ServerFile(SettingTxtService + "/names_h2.txt", Encoding.UTF8.GetBytes("new-1\n"));

			RunSettingTxtUpdate();

			// A failed fetch keeps the shipped values, sets no remote list and saves no new file.
			Assert.Equal(new[] { "old-1", "old-2" }, (string[])app.Config["names"]);
			Assert.Null(AssetFileToolManager.remoteSettingTxtAssetFileTool);
			Assert.False(File.Exists(ResourceManager.localSettingTxtPath + "names_h2.txt"));
		}

		// ---- resource bundles: DynamicResDownload ----

		private const string InnerRes = "version=1\nappVersion=1.0\nUI.unity3d\th1\tui_h1.unity3d\t0\n";

		/// <summary>
		/// Ships UI.unity3d with the inner list and a player at level 5, then runs the download the way
		/// SettingTxtUpdateAction runs its own: Init, StartPreDownLoad, Tick until it ends.
		/// </summary>
		private DynamicResDownload RunResDownload(string remoteList)
		{
			WriteFile("StreamingAssets/res/ui_h1.unity3d", "");
			AssetFileToolManager.innerStaticAssetFileTool = AssetFileTool.LoadFromString(InnerRes);
			DPlayerProfile profile = new DPlayerProfile();
			// At level 5, list entries marked with a higher level are held back, as the first
			// resource test checks with Far.unity3d at 9.
			profile.Level_K = 5;
			app.Variables["DPlayerProfile"] = profile;
			ServerFile(ResService + "/res_config.txt", Encoding.UTF8.GetBytes(remoteList));
			ServerFile(ResService + "/ui_h2.unity3d", GZip("bundle v2"));

			DynamicResDownload drdl = new DynamicResDownload();
			drdl.Init(ResourceManager.localPath, ResourceManager.localTmpPath, app.Variables["url"] + "/" + ResService, "res_config.txt", "");
			drdl.StartPreDownLoad();
			// Tick drives the download, so the predicate ticks on every poll and stops at COMPLETE
			// or PREERROR; callers then assert which state was reached.
			RunUntil(() =>
			{
				drdl.Tick();
				return drdl.downLoadState == AssetResDownloadTool.DownLoadState.COMPLETE
					|| drdl.downLoadState == AssetResDownloadTool.DownLoadState.PREERROR;
			});
			return drdl;
		}

		[Fact]
		public void NewerResListFetchesTheChangedBundleAndIsSavedAndUsed()
		{
			DynamicResDownload drdl = RunResDownload(
				"version=2\nappVersion=1.0\nUI.unity3d\th2\tui_h2.unity3d\t0\nFar.unity3d\th3\tfar_h3.unity3d\t9\n");

			Assert.Equal(AssetResDownloadTool.DownLoadState.COMPLETE, drdl.downLoadState);
			Assert.Equal("bundle v2", File.ReadAllText(ResourceManager.localPath + "ui_h2.unity3d"));
			// A bundle above the player's level waits for that level.
			Assert.False(File.Exists(ResourceManager.localPath + "far_h3.unity3d"));
			// The level-9 entry is reported as still not downloaded.
			Assert.True(AssetFileToolManager.HasAssetCellNotDownload(5, 9));
			Assert.Equal(2, AssetFileTool.LoadFromString(File.ReadAllText(ResourceManager.localPath + "/res_config.txt")).version);
			bool inner;
			// The logical name UI now resolves to the downloaded file, and inner being false shows
			// it does not come from the shipped files.
			Assert.Equal("ui_h2.unity3d", AssetFileToolManager.GetRealAssetBundleMd5FileName("UI", out inner));
			Assert.False(inner);
		}

		[Fact]
		public void LowerResVersionIsIgnored()
		{
			// A saved version-1 list is placed in the download folder first. The remote version 0
			// must not replace it.
			WriteFile("persistent/download/res/android/res_config.txt", InnerRes);

			DynamicResDownload drdl = RunResDownload("version=0\nappVersion=1.0\nUI.unity3d\th2\tui_h2.unity3d\t0\n");

			Assert.Equal(AssetResDownloadTool.DownLoadState.COMPLETE, drdl.downLoadState);
			Assert.False(File.Exists(ResourceManager.localPath + "ui_h2.unity3d"));
			Assert.Equal(InnerRes, File.ReadAllText(ResourceManager.localPath + "res_config.txt"));
			Assert.Null(AssetFileToolManager.remoteAssetFileTool);
		}

		[Fact]
		public void ResListOfAnotherAppVersionIsIgnored()
		{
			WriteFile("persistent/download/res/android/res_config.txt", InnerRes);

			// Version 2 is newer, but appVersion 2.0 differs from the shipped 1.0, so the list is
			// rejected just like a lower version.
			DynamicResDownload drdl = RunResDownload("version=2\nappVersion=2.0\nUI.unity3d\th2\tui_h2.unity3d\t0\n");

			Assert.Equal(AssetResDownloadTool.DownLoadState.COMPLETE, drdl.downLoadState);
			Assert.False(File.Exists(ResourceManager.localPath + "ui_h2.unity3d"));
			Assert.Equal(InnerRes, File.ReadAllText(ResourceManager.localPath + "res_config.txt"));
			Assert.Null(AssetFileToolManager.remoteAssetFileTool);
		}
	}
}
