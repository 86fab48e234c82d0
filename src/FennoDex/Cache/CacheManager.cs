using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Controller;
using FennoDex.Resource;
using UnityEngine;

namespace FennoDex.Cache
{
	/// <summary>
	/// Pool of objects instantiated from bundle assets. loadGameObject hands out a parked object of
	/// the same bundle and asset, or instantiates a new one from ResourceManager; unloadGameObject
	/// resets an object, deactivates it and parks it under CacheAnchor for the next load. Parked
	/// objects are grouped per bundle ("bundle sets"); on a scene switch the sets of every bundle but
	/// Global are destroyed, because those bundles are unloaded with the scene.
	/// </summary>
	public static class CacheManager
	{
		/// <summary>
		/// The bundle kept loaded across scenes.
		/// </summary>
		private const string GLOBAL_BUNDLE = "Global";

		/// <summary>
		/// Asset of the role avatar that heroes are built on.
		/// </summary>
		private const string ROLE_AVATOR = "RA";

		/// <summary>
		/// Name of the scene object parked objects hang under.
		/// </summary>
		private const string ANCHOR_NAME = "Cache";

		/// <summary>
		/// Where an object of the cache came from.
		/// </summary>
		private class Origin
		{
			internal string bundle;
			internal string asset;
		}

		/// <summary>
		/// Parked objects by bundle, then by asset.
		/// </summary>
		private static Dictionary<string, Dictionary<string, Stack<GameObject>>> bundleSets = new Dictionary<string, Dictionary<string, Stack<GameObject>>>();

		/// <summary>
		/// Every object the cache made or took in, in use or parked.
		/// </summary>
		private static Dictionary<GameObject, Origin> origins = new Dictionary<GameObject, Origin>();

		/// <summary>
		/// Objects parked now, so one given back twice is parked once.
		/// </summary>
		private static HashSet<GameObject> parked = new HashSet<GameObject>();

		private static Transform anchor;

		/// <summary>
		/// The active "Cache" object parked objects hang under; made when the scene has none.
		/// </summary>
		public static Transform CacheAnchor
		{
			get
			{
				if (anchor == null)
				{
					GameObject go = GameObject.Find(ANCHOR_NAME);
					if (go == null)
					{
						go = new GameObject(ANCHOR_NAME);
						Object.DontDestroyOnLoad(go);
					}
					anchor = go.transform;
				}
				return anchor;
			}
		}

		/// <summary>
		/// An active object of asset from bundle, named after the asset: a parked one when there is
		/// one, else a new instance. Null when the bundle has no such asset.
		/// </summary>
		public static GameObject loadGameObject(string bundle, string asset)
		{
			Stack<GameObject> stack = getStack(bundle, asset, false);
			while (stack != null && stack.Count > 0)
			{
				GameObject cached = stack.Pop();
				// Parked objects destroyed with their anchor or by hand are dropped.
				if (cached == null)
				{
					origins.Remove(cached);
					parked.Remove(cached);
					continue;
				}
				parked.Remove(cached);
				cached.SetActive(true);
				return cached;
			}

			GameObject go = instantiate(bundle, asset);
			if (go == null)
			{
				return null;
			}
			Origin origin = new Origin();
			origin.bundle = bundle;
			origin.asset = asset;
			origins[go] = origin;
			return go;
		}

		/// <summary>
		/// Gives obj back to the pool: its controllers are reset, it is deactivated and parked
		/// under CacheAnchor. An object the cache made goes back under the bundle and asset it was
		/// made from; any other object is taken in under the bundle and asset given.
		/// </summary>
		public static void unloadGameObject(string bundle, string asset, GameObject obj)
		{
			if (obj == null || parked.Contains(obj))
			{
				return;
			}
			Origin origin;
			if (!origins.TryGetValue(obj, out origin))
			{
				origin = new Origin();
				origin.bundle = bundle;
				origin.asset = asset;
				origins[obj] = origin;
			}

			foreach (AbstractController ctrl in obj.GetComponents<AbstractController>())
			{
				ctrl.reset();
			}
			obj.SetActive(false);
			obj.transform.SetParent(CacheAnchor, false);
			obj.name = origin.asset;

			getStack(origin.bundle, origin.asset, true).Push(obj);
			parked.Add(obj);
		}

		/// <summary>
		/// True when obj was made by the cache or given back to it, so it should go back with
		/// unloadGameObject rather than be destroyed.
		/// </summary>
		public static bool isCacheObject(GameObject obj)
		{
			return obj != null && origins.ContainsKey(obj);
		}

		/// <summary>
		/// Makes sure one role avatar is parked for each hero of the player (Variables "HeroList"),
		/// so a scene that shows the heroes takes them from the pool instead of instantiating them
		/// while it builds.
		/// </summary>
		public static void preloadRoleAvator()
		{
			object value;
			if (!FennoDexApplication.Instance.Variables.TryGetValue("HeroList", out value))
			{
				return;
			}
			System.Collections.ICollection heroes = value as System.Collections.ICollection;
			if (heroes == null)
			{
				return;
			}
			Stack<GameObject> stack = getStack(GLOBAL_BUNDLE, ROLE_AVATOR, true);
			int missing = heroes.Count - countAlive(stack);
			for (int i = 0; i < missing; i++)
			{
				GameObject go = instantiate(GLOBAL_BUNDLE, ROLE_AVATOR);
				if (go == null)
				{
					return;
				}
				unloadGameObject(GLOBAL_BUNDLE, ROLE_AVATOR, go);
			}
		}

		/// <summary>
		/// Destroys the parked objects of every bundle but Global and forgets the objects of those
		/// bundles, before the scene that loaded the bundles is torn down.
		/// </summary>
		public static void unloadBundleSets()
		{
			List<string> bundles = new List<string>(bundleSets.Keys);
			foreach (string bundle in bundles)
			{
				if (bundle == GLOBAL_BUNDLE)
				{
					continue;
				}
				foreach (Stack<GameObject> stack in bundleSets[bundle].Values)
				{
					foreach (GameObject go in stack)
					{
						parked.Remove(go);
						if (go != null)
						{
							Object.Destroy(go);
						}
					}
				}
				bundleSets.Remove(bundle);
			}

			List<GameObject> forget = new List<GameObject>();
			foreach (KeyValuePair<GameObject, Origin> pair in origins)
			{
				if (pair.Key == null || pair.Value.bundle != GLOBAL_BUNDLE)
				{
					forget.Add(pair.Key);
				}
			}
			foreach (GameObject go in forget)
			{
				origins.Remove(go);
				parked.Remove(go);
			}
		}

		private static GameObject instantiate(string bundle, string asset)
		{
			Object prefab = ResourceManager.Instance.loadFromBundle(bundle, asset);
			if (prefab == null)
			{
				return null;
			}
			GameObject go = Object.Instantiate(prefab) as GameObject;
			if (go == null)
			{
				return null;
			}
			go.name = asset;
			return go;
		}

		private static Stack<GameObject> getStack(string bundle, string asset, bool create)
		{
			Dictionary<string, Stack<GameObject>> set;
			if (!bundleSets.TryGetValue(bundle, out set))
			{
				if (!create)
				{
					return null;
				}
				set = new Dictionary<string, Stack<GameObject>>();
				bundleSets.Add(bundle, set);
			}
			Stack<GameObject> stack;
			if (!set.TryGetValue(asset, out stack))
			{
				if (!create)
				{
					return null;
				}
				stack = new Stack<GameObject>();
				set.Add(asset, stack);
			}
			return stack;
		}

		private static int countAlive(Stack<GameObject> stack)
		{
			int count = 0;
			foreach (GameObject go in stack)
			{
				if (go != null)
				{
					count++;
				}
			}
			return count;
		}
	}
}
