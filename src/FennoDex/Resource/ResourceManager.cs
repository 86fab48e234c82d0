/*
 * Loads Unity AssetBundles by name, tracks each in bundleDict from the moment its load starts, and
 * serves assets from loaded bundles. loadBundle adds the .unity3d suffix and answers at once for a
 * loaded bundle, or chains the callback onto one still loading. Otherwise it starts a load through
 * the ResourceManagerImpl component, from streaming assets or from a file under localPath.
 * handleFinished stores the bundle and fires the callbacks. When the load_from_local constant is
 * set on Windows, bundles are skipped and assets come straight from the Assets/Export folders.
 */
using FennoDex.Application;
using FennoDex.Log;
using FennoDex.Util;
using UnityEngine;
using System.Collections.Generic;

namespace FennoDex.Resource {
	/// <summary>
	/// A non-null callback means the bundle is still loading; handleFinished sets ab on success and
	/// clears callback in both outcomes.
	/// </summary>
	class BundleItem {
		internal AssetBundle ab;
		internal ResourceManager.Callback callback;
		internal string func;
	}

	//在功能需要的时候加载资源，功能结束，资源将会被删除
	public class ResourceManager {

		#region local path proper read
		/// <summary>
		/// Since GetABManefistName returns "android", this ends in "/download/res/android/".
		/// </summary>
		public static string localPath { 
			get { return UnityEngine.Application.persistentDataPath + "/download/res/" + GetABManefistName() + "/"; } 
		}
		public static string localTmpPath { 
			get { return UnityEngine.Application.persistentDataPath + "/download/res_tmp/" + GetABManefistName() + "/"; } 
		}

		public static string localSettingTxtPath {
			get { return UnityEngine.Application.persistentDataPath + "/download/settingtxt/"; } 
		}
		public static string localSettingTxtTmpPath { 
			get { return UnityEngine.Application.persistentDataPath + "/download/settingtxt_tmp/"; } 
		}
		#endregion

		private ResourceManagerImpl impl;//bundle加载实现

		private static ResourceManager _instance = null;
		private ResourceManager.Callback callback;
		private string func;//lua function
		private Dictionary<string,BundleItem> bundleDict;//加载中或已加载的bundleDict
		private List<string> downloadList;//正在下载列表
		private int downloadSum;//下载开始时资源数
		private string url ;
		//占位对象

		protected GameObject emptySkill;
		/// <summary>
		/// Inactive parent, so emptySkill is never active in the scene.
		/// </summary>
		protected GameObject disableObject;
		/// <summary>
		/// The first access creates the instance, runs init and registers it with the application's
		/// Singletons.
		/// </summary>
		public static ResourceManager Instance {
			get {
				if (_instance == null) {
					_instance = new ResourceManager();
					_instance.init();
					FennoDexApplication.Instance.Singletons.Add("ResourceManager", _instance);
				}
				return _instance;
			}
		}

		public delegate void Callback(string ab);

		public ResourceManager() { }



		//初始化
		protected void init() {
			if (impl == null) {
				GameObject go = new GameObject("_ResourceManager");
				impl = go.AddComponent<ResourceManagerImpl>();
				bundleDict = new Dictionary<string,BundleItem>();
				downloadList = new List<string>();

				//占位对象

				disableObject = new GameObject("disableObject");
				disableObject.transform.SetParent(go.transform);
				disableObject.SetActive(false);
				// Placeholder returned for e2, se or ke bundles when the bundle or the asset is
				// missing.
				emptySkill = new GameObject();
				emptySkill.transform.SetParent(disableObject.transform);

				SkillEffectController sec = emptySkill.AddComponent<SkillEffectController>();
				sec.lifeTime = 0.1f;
				sec.psList = new List<ParticleSystem>();
				sec.tkList = new List<tk2dSpriteAnimator>();
			}
		}

		//加载一个资源包
		public void loadBundle(string bundle, Callback callback) {

			// Callback names differ by path: the local-load path passes the name unchanged, while
			// the other paths pass the text before the first dot, so "ui/main.unity3d" yields
			// "ui/main".
			Logger.d("start load bundle " + bundle + " ....time:" + Time.unscaledTime);

			//编辑器和Windows电脑直接加载Asset目录下资源
			if ((bool)FennoDexApplication.Instance.Constant["load_from_local"]) {
				if (UnityEngine.Application.platform == RuntimePlatform.WindowsEditor || UnityEngine.Application.platform== RuntimePlatform.WindowsPlayer) {
					callback(bundle);
					return;
				}
			}

			if (!bundle.EndsWith(".unity3d")) {
				bundle += ".unity3d";
			}

			//已加载直接调用
			if ( bundleDict.ContainsKey(bundle) && bundleDict[bundle].callback == null) {
				callback(bundle.Split('.')[0]);
				return;
			}
			//正在加载
			else if ( bundleDict.ContainsKey(bundle) && bundleDict[bundle].callback != null) {
				// The callbacks are combined into one multicast delegate, so a single load serves
				// every waiter.
				bundleDict[bundle].callback+= callback;
			}
			//触发加载
			else {
				BundleItem item = new BundleItem();
				item.callback = callback;


				bool respond = false;
				// The resolved file name is used for both sources; respond tells whether the
				// streaming copy exists.
				string realMD5Name = AssetFileToolManager.GetRealAssetBundleMd5FileName( bundle, out respond); // "UI.unity3d"


				if (respond)//这个目录下有相应的包
				{
					// The entry is added before the load starts, so calls made during the load
					// chain their callbacks instead of starting another load.
					bundleDict.Add(bundle, item);
					impl.loadFromStreamingAssets(bundle, realMD5Name, handleFinished);//启动协程加载
				}
				else
				{
					bundleDict.Add(bundle, item);

					//从本地路径加载
					byte[] b = FileUtil.loadFileAsBinary( localPath,realMD5Name);
					Logger.d("loadFileAsBinary..."+localPath+"/"+bundle);
					if (b == null) {
						//补充:编辑器模式下如果没有bundle需要提示错误
						if (bundle.StartsWith("e2") || bundle.StartsWith("se") || bundle.StartsWith("ke")) {
							//技能特效加载失败属正常情况
						} else {
							Debug.LogError(bundle + " assetbundle is not exist " + realMD5Name);
						}
						// handleFinished with a null bundle removes the entry and still invokes
						// the callback, so callers must check the result through getBundle or
						// loadFromBundle.
						handleFinished(bundle, null);
						return;
					}
					impl.loadAssetBundle(bundle, b, handleFinished);//启动协程加载

				}
			}
		}

		//从已加载过的资源包中取出资源
		public Object loadFromBundle(string bundle, string asset) {




			//编辑器和Windows电脑直接加载Asset目录下资源
			if ((bool)FennoDexApplication.Instance.Constant["load_from_local"]) {
				if (UnityEngine.Application.platform== RuntimePlatform.WindowsEditor || UnityEngine.Application.platform== RuntimePlatform.WindowsPlayer) {

					if (asset == null || asset.Equals(string.Empty)) {
						return null;
					}
					// Names without an extension are taken as prefabs, and the second export
					// folder is tried only when the first has no match.
					if (!asset.Contains(".")) {
						asset += ".prefab";
					}
					Object obj = Resources.LoadAssetAtPath("Assets/Export/Bundle/" + bundle + "/" + asset, typeof(Object));
					if (obj == null) {
						obj = Resources.LoadAssetAtPath("Assets/Export/BundleExtend_10/" + bundle + "/" + asset, typeof(Object));
					}
					return obj;
				}
			}

			if (!bundle.EndsWith(".unity3d")) {
				bundle += ".unity3d";
			}
			//bundle不存在
			if (!bundleDict.ContainsKey(bundle)) {
				if (bundle.StartsWith("e2") || bundle.StartsWith("se") || bundle.StartsWith("ke")) {
					//技能特效加载失败属正常情况
					return emptySkill;
				}
				Debug.LogError(bundle + " has not been loaded. when load asset:" + asset);
				return null;
			}
			//去掉扩展名
			if (asset == null || asset.Equals(string.Empty)) {
				Debug.LogError("empty assets,at bundle:" + bundle);
				return null;
			}
			// Example: "ui/icons/a.png" loses its extension and then its path, leaving "a", the
			// name looked up in the bundle.
			if (asset.Contains(".")) {
				asset = asset.Substring(0, asset.LastIndexOf('.'));
			}
			//去掉路径
			if (asset.LastIndexOf('/') != -1) {
				asset = asset.Substring(asset.LastIndexOf('/') + 1);
			}
			//asset不存在
			if (!bundleDict[bundle].ab.Contains(asset)) {
				Debug.LogError(asset + " is not in bundle of " + bundle);
				if (bundle.StartsWith("e2") || bundle.StartsWith("se") || bundle.StartsWith("ke")) {
					return emptySkill;
				}
				return null;
			}
			//取出asset
			Object obj2 = bundleDict[bundle].ab.Load(asset);

			if (obj2 == null) {
				Debug.LogError("null asset:" + asset + " at bundle:" + bundle);
				return null;
			}
			//返回
			return obj2;
		}

		//从主目录Resources取资源
		public Object loadFromDefault(string asset) {
			// The path is relative to a Resources folder and has no extension.
			return Resources.Load(asset);
		}

		//返回AssetBundle对象
		public AssetBundle getBundle(string bundle) {
			if (!bundle.EndsWith(".unity3d")) {
				bundle += ".unity3d";
			}
			if (bundleDict.ContainsKey(bundle)) {
				return bundleDict[bundle].ab;
			}
			return null;
		}

		public void DestroyObject(Object obj) {
			GameObject.Destroy(obj);
		}

		//卸载资源
		public void unloadAsset(Object asset) {
			Resources.UnloadAsset(asset);
		}

		//卸载某个资源包
		public void unloadBundle(string bundle) {
			if (!bundle.EndsWith(".unity3d")) {
				bundle += ".unity3d";
			}
			// Unload(true) also destroys the objects already loaded from the bundle. If the entry
			// is removed while loading, handleFinished later finds no item and unloads the bundle
			// that arrives.
			if (bundleDict.ContainsKey(bundle)) {
				Logger.d("unload bundle " + bundle);
				if (bundleDict[bundle].ab != null) {
					bundleDict[bundle].ab.Unload(true);
				}
				bundleDict.Remove(bundle);
			}
		}

		//回调函数
		private void handleFinished(string bundleName, AssetBundle ab) {

			Logger.d(bundleName + "resource load finish.time:" + Time.unscaledTime);
			BundleItem item;
			bundleDict.TryGetValue(bundleName,out item);
			if (item != null && item.callback != null) {
				// Removing the failed entry lets a later loadBundle try again.
				if (ab == null) {
					//加载失败即时清理bundleDict
					bundleDict.Remove(bundleName);
					item.callback.Invoke(bundleName.Split('.')[0]);
					item.callback = null;
					return;
				}
				item.ab = ab;
				item.callback.Invoke(bundleName.Split('.')[0]);
				// Clearing the callback marks the entry as loaded for later loadBundle calls.
				item.callback=null;
			}
			//可能存在：bundle释放了但还在加载的情况
			//无回调函数，释放资源
			else {
				if (ab != null) {
					ab.Unload(true);
				}
			}
		}


		public static string GetABManefistName()
		{
			// The same name is returned on every platform, and it selects the localPath and
			// localTmpPath subfolder.
			return "android";
		}
	}


}
