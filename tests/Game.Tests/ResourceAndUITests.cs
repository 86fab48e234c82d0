/*
 * Tests for bundle loading and the screen stack. The bundle tests turn off local loading and
 * install an asset table parsed from text, then check when and how often loadBundle callbacks run
 * and what getBundle and loadFromBundle return. The UI tests register GameObjects carrying
 * RecordingScreen as assets, then push and pop them through UIManager to check parenting, the
 * param passed to init, and which screen is current. The last test checks that the waiting overlay
 * counts its show and hide calls.
 */
using System.Collections.Generic;
using FennoDex.Resource;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Bundles through ResourceManager and ResourceManagerImpl; screens through UIManager.</summary>
	public class ResourceAndUITests : GameTestBase
	{
		[Fact]
		public void BundleCallsBackOncePerRequestAndARequestWhileLoadingJoinsTheFirst()
		{
			// With load_from_local false the bundle is looked up through the asset table. Its
			// single row maps UI.unity3d to md5-ui.unity3d, the empty file written just before.
			app.Constant["load_from_local"] = false;
			WriteFile("StreamingAssets/res/md5-ui.unity3d", "");
			AssetFileToolManager.innerStaticAssetFileTool = AssetFileTool.LoadFromString(
				"version=1\nappVersion=1.0\nUI.unity3d\th1\tmd5-ui.unity3d\t0\n");
			List<string> calls = new List<string>();

			// "UI" and "UI.unity3d" must resolve to the same bundle. The second request arrives
			// while the first still loads, so it waits and both callbacks receive "UI". Neither
			// runs within the calls themselves, as the Assert.Empty shows.
			ResourceManager.Instance.loadBundle("UI", name => calls.Add("first:" + name));
			ResourceManager.Instance.loadBundle("UI.unity3d", name => calls.Add("second:" + name));
			Assert.Empty(calls);
			RunUntil(() => calls.Count == 2);
			// The extra frames check that neither callback fires a second time.
			Engine.RunFrames(5);

			Assert.Equal(new[] { "first:UI", "second:UI" }, calls);
			Object panel = ResourceManager.Instance.loadFromBundle("UI", "ui/panel/Main.prefab");
			Assert.Equal("Main", panel.name);
			// Once the bundle is loaded, a new request calls back at once, without waiting for a
			// frame.
			ResourceManager.Instance.loadBundle("UI", name => calls.Add("loaded:" + name));
			Assert.Equal("loaded:UI", calls[2]);
			// Unloaded while it still loads, the bundle is dropped, and a later request loads it anew.
			ResourceManager.Instance.unloadBundle("UI");
			ResourceManager.Instance.loadBundle("UI", name => calls.Add("dropped:" + name));
			ResourceManager.Instance.unloadBundle("UI");
			// The "dropped" callback is never recorded: the count stays at three until the "again"
			// request makes it four.
			Engine.RunFrames(5);
			ResourceManager.Instance.loadBundle("UI", name => calls.Add("again:" + name));
			RunUntil(() => calls.Count == 4);
			Assert.Equal("again:UI", calls[3]);
		}

		[Fact]
		public void MissingBundleCallsBackAndIsNotKept()
		{
			app.Constant["load_from_local"] = false;
			// The table holds only its header lines, so "Nowhere" has no row. The callback still
			// runs at once with the requested name, and nothing is cached under it.
			AssetFileToolManager.innerStaticAssetFileTool = AssetFileTool.LoadFromString("version=1\nappVersion=1.0\n");
			List<string> calls = new List<string>();

			ResourceManager.Instance.loadBundle("Nowhere", name => calls.Add(name));

			Assert.Equal(new[] { "Nowhere" }, calls);
			Assert.Null(ResourceManager.Instance.getBundle("Nowhere"));
			Assert.Null(ResourceManager.Instance.loadFromBundle("Nowhere", "Thing"));
		}

		/// <summary>A screen's controller that keeps the param it is given.</summary>
		private class RecordingScreen : UIController
		{
			public object got;
			public int inits;
			public override void init(object param)
			{
				got = param;
				inits++;
			}
		}

		/// <summary>
		/// The GameObject itself becomes the asset; pushUI instantiates it by name from the Global
		/// bundle.
		/// </summary>
		private static void RegisterScreen(string name)
		{
			GameObject prefab = new GameObject(name);
			prefab.AddComponent<RecordingScreen>();
			AssetBundle.RegisterAsset(name, prefab);
		}

		[Fact]
		public void PushedScreenSitsUnderTheUIRootWithItsParamAndPopClosesOnlyTheTop()
		{
			LoadBundles("Global");
			RegisterScreen("UIFirst");
			RegisterScreen("UISecond");
			Dictionary<string, object> param = new Dictionary<string, object> { { "id", "g1" } };

			// The asserts expect the pushed copy to be named after the prefab, placed under
			// uiAttach, and initialised exactly once with the very param object passed in.
			GameObject first = UIManager.pushUI("Global", "UIFirst", param);
			GameObject second = UIManager.pushUI("Global", "UISecond", "two");

			Assert.Same(UIManager.Instance.uiAttach, first.transform.parent);
			Assert.Equal("UIFirst", first.name);
			Assert.Same(param, first.GetComponent<RecordingScreen>().got);
			Assert.Equal(1, first.GetComponent<RecordingScreen>().inits);
			Assert.Same(second, UIManager.Instance.getCurUI());

			UIManager.Instance.popUI(1);
			// The popped screen is destroyed only at the end of the frame, so a frame must pass
			// before Unity's overloaded == null reports it gone.
			Engine.RunFrames(1);

			Assert.True(second == null);
			Assert.False(first == null);
			Assert.Same(first, UIManager.Instance.getCurUI());
			// A null screen name yields null instead of a screen.
			Assert.Null(UIManager.pushUI("Global", null, null));
		}

		[Fact]
		public void ScreenNamingABackgroundSitsUnderItAndIsCoveredAndClosedWithIt()
		{
			LoadBundles("Global");
			GameObject prefab = new GameObject("UIFirst");
			// A backgroundName entry in the screen's stringParam makes pushUI put the screen
			// inside a new object named UIBackground, which is itself placed under uiAttach.
			prefab.AddComponent<RecordingScreen>().stringParam.param.Add(new StringCollectionItem { key = "backgroundName", value = "UIBackground" });
			AssetBundle.RegisterAsset("UIFirst", prefab);
			RegisterScreen("UISecond");

			GameObject first = UIManager.pushUI("Global", "UIFirst", null);
			GameObject background = first.transform.parent.gameObject;
			Assert.Equal("UIBackground", background.name);
			Assert.Same(UIManager.Instance.uiAttach, background.transform.parent);
			UIManager.pushUI("Global", "UISecond", null);
			// Pushing another screen deactivates the covered screen's background. Popping it
			// reactivates the background, and popping the first screen removes both the screen and
			// its background.
			Assert.False(background.activeSelf);

			UIManager.Instance.popUI(1);
			Assert.True(background.activeSelf);
			Assert.Same(first, UIManager.Instance.getCurUI());
			UIManager.Instance.popUI(1);
			Assert.True(first == null && background == null);
			Assert.Null(UIManager.Instance.getCurUI());
		}

		[Fact]
		public void WaitingOverlayShowsWhileAnyCallerHoldsIt()
		{
			// The overlay is held by two show calls. It stays shown after the first hide and goes
			// hidden after the second. The third hide finds it already hidden and leaves it so.
			UIManager.waiting.show();
			UIManager.waiting.show();
			GameObject overlay = UIManager.waiting.gameObject;
			Assert.True(overlay.activeSelf);

			UIManager.waiting.hide();
			Assert.True(UIManager.waiting.isShow);
			UIManager.waiting.hide();
			UIManager.waiting.hide();

			Assert.False(overlay.activeSelf);
			Assert.False(UIManager.waiting.isShow);
		}
	}
}
