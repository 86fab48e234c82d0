using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using com.model.bean.game.spec;
using com.model.thrift.global;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Loader;
using FennoDex.Util;
using LitJson;
using Thrift.Protocol;
using Thrift.Transport;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// ConfigLoadAction: the manifest from the game server, changed files from the content network
	/// or the server, each file DES-decrypted and read by the loader its extension names into Config.
	/// </summary>
	public class ConfigLoadTests : GameTestBase
	{
		private const string Service = "server/file/service/config/download/";
		private const string Downloaded = "persistent/download/config/";
		private GameServer.Server server;
		private readonly Dictionary<string, string> manifest = new Dictionary<string, string>();

		/// <summary>Records the fireKeys of finished actions.</summary>
		private class FinishedListener : ActionListener
		{
			public readonly List<string> finished = new List<string>();
			public override void onActionFinished(string eveName) { finished.Add(eveName); }
		}

		/// <summary>
		/// Lists a config file in the manifest and writes it, encrypted as the game's files are and
		/// named by its md5, to each given folder under the test's own; gives the md5.
		/// </summary>
		private string AddConfig(string name, string text, params string[] folders)
		{
			string encrypted = K0Util.Encrypt(text, K0Util.desPassword);
			string md5 = System.Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(encrypted))).ToLowerInvariant();
			manifest[name] = md5;
			foreach (string folder in folders)
				WriteFile(folder + md5, encrypted);
			return md5;
		}

		/// <summary>
		/// Serves the manifest, points the client at the server (content network under "cdn/"), loads
		/// the language strings as the launcher does, then fires ConfigLoadAction by an event and runs
		/// frames until it finishes.
		/// </summary>
		private void RunConfigLoad()
		{
			WriteFile(Service + "config_version.json", JsonMapper.ToJson(manifest));
			server = new GameServer.Server(Path.Combine(dir, "server"));
			server.Start(0);
			DRootConfig root = new DRootConfig();
			root.DownloadUrl = server.Url + "cdn";
			root.Server = new List<DServer> { new DServer { Url = "" } };
			app.Config["DRootConfig"] = root;
			app.Variables["url"] = server.Url;
			app.Config["string"] = JsonMapper.ToObject("{\"loading.loadconfig\": \"Loading config\"}");

			ActionProcessor processor = appObject.AddComponent<ActionProcessor>();
			FinishedListener listener = appObject.AddComponent<FinishedListener>();
			ConfigLoadAction action = new UnityEngine.GameObject("ConfigLoad").AddComponent<ConfigLoadAction>();
			action.fireKey = "Game.LoadConfig";
			processor.actionList = new ActionCollection();
			processor.actionList.Param.Add(new ActionCollectionItem { Action = action });
			EventManager.Instance.pushEventAndExcute(LuaUtil.createGameEvent("Game.LoadConfig"), appObject);
			RunUntil(() => listener.finished.Count > 0);
		}

		/// <summary>A Thrift struct in binary; its bytes are all below 0x80, so it is text as well.</summary>
		private static string BinaryText(TBase tb)
		{
			TMemoryBuffer buffer = new TMemoryBuffer();
			tb.Write(new TBinaryProtocol(buffer));
			return Encoding.UTF8.GetString(buffer.GetBuffer());
		}

		public override void Dispose()
		{
			if (server != null)
				server.Stop();
			K0Util.language = string.Empty;
			base.Dispose();
		}

		[Fact]
		public void EachFileIsFetchedDecryptedAndLoadedByItsExtensionsLoader()
		{
			K0Util.language = "en";
			DRootConfig shipped = new DRootConfig();
			shipped.DownloadUrl = "http://cdn.example/";
			AddConfig("IGem.setting", "IGem\nnames\ntypes\nformat\nid\ticon\ng1\tgem_red\ng2\tgem_blue\n", "server/cdn/config/");
			AddConfig("hero.json", "{\"maxLevel\": 60}", "server/cdn/config/");
			// Only on the game server: the content network answers 404 first.
			AddConfig("names.txt", "Ann\nBo", Service);
			AddConfig("com.model.thrift.global.DRootConfig.bin", BinaryText(shipped), Service);
			AddConfig("string_en.json", "{\"ok\": \"OK\"}", "server/cdn/config/");
			// The old version named in PlayerPrefs is removed once the new one is downloaded.
			UnityEngine.PlayerPrefs.SetString("names.txt", "old-names");
			WriteFile(Downloaded + "old-names", "old");

			RunConfigLoad();

			IGem gem = (IGem)((Dictionary<string, Dictionary<string, object>>)app.Config["spec"])["IGem"]["g2"];
			Assert.Equal("gem_blue", gem.Icon);
			Assert.Equal(60, (int)((JsonData)app.Config["hero"])["maxLevel"]);
			Assert.Equal(new[] { "Ann", "Bo" }, (string[])app.Config["names"]);
			Assert.Equal("http://cdn.example/", ((DRootConfig)app.Config["DRootConfig"]).DownloadUrl);
			Assert.Equal("OK", (string)((JsonData)app.Config["string"])["ok"]);
			foreach (KeyValuePair<string, string> listed in manifest)
			{
				Assert.Equal(listed.Value, app.File2MD5[listed.Key]);
				Assert.True(File.Exists(Path.Combine(dir, Downloaded + listed.Value)));
			}
			Assert.False(File.Exists(Path.Combine(dir, Downloaded + "old-names")));
			Assert.Equal(1f, FennoDex.UI.UIManager.loading.value, 3);
		}

		[Fact]
		public void OnlyTheCurrentLanguagesStringFileIsFetchedAndLoaded()
		{
			K0Util.language = "fr";
			string en = AddConfig("string_en.json", "{\"ok\": \"OK\"}", "server/cdn/config/");
			string fr = AddConfig("string_fr.json", "{\"ok\": \"D'accord\"}", "server/cdn/config/");
			string plain = AddConfig("string.json", "{\"ok\": \"ok\"}", "server/cdn/config/");

			RunConfigLoad();

			Assert.Equal("D'accord", (string)((JsonData)app.Config["string"])["ok"]);
			Assert.True(File.Exists(Path.Combine(dir, Downloaded + fr)));
			Assert.False(File.Exists(Path.Combine(dir, Downloaded + en)));
			Assert.False(File.Exists(Path.Combine(dir, Downloaded + plain)));
			Assert.Equal(new[] { "string_fr.json" }, app.File2MD5.Keys);
		}

		[Fact]
		public void FilesAlreadyOnTheDeviceAreNotFetchedAgain()
		{
			// Neither file is on the server: a fetch would never answer and the action not finish.
			string downloaded = AddConfig("hero.json", "{\"maxLevel\": 70}", Downloaded);
			AddConfig("names.txt", "Cy", "StreamingAssets/config/");
			app.File2MD5["names.txt"] = manifest["names.txt"];

			RunConfigLoad();

			Assert.Equal(70, (int)((JsonData)app.Config["hero"])["maxLevel"]);
			Assert.Equal(new[] { "Cy" }, (string[])app.Config["names"]);
			Assert.Equal(downloaded, app.File2MD5["hero.json"]);
			Assert.False(File.Exists(Path.Combine(dir, Downloaded + manifest["names.txt"])));
		}

		[Fact]
		public void BaseLoaderReadsFromTheServerAndFromTheDownloadFolder()
		{
			DRootConfig served = new DRootConfig();
			served.DownloadUrl = "http://cdn.example/";
			TMemoryBuffer buffer = new TMemoryBuffer();
			served.Write(new TBinaryProtocol(buffer));
			string path = WriteFile(Service + "com.model.thrift.global.DRootConfig.bin", "");
			File.WriteAllBytes(path, buffer.GetBuffer());
			WriteFile(Downloaded + "hero.json", "{\"maxLevel\": 80}");
			server = new GameServer.Server(Path.Combine(dir, "server"));
			server.Start(0);
			string loaded = null;

			BaseLoader.load(server.Url + "file/service/config/download", "com.model.thrift.global.DRootConfig.bin", name => loaded = name);
			RunUntil(() => loaded != null);
			BaseLoader.loadFromLocal("hero.json");

			Assert.Equal("com.model.thrift.global.DRootConfig.bin", loaded);
			Assert.Equal("http://cdn.example/", ((DRootConfig)app.Config["DRootConfig"]).DownloadUrl);
			Assert.Equal(80, (int)((JsonData)app.Config["hero"])["maxLevel"]);
		}
	}
}
