// Stand-in for the Unity engine (a host program, not rebuilt here): asset bundles and loaded
// assets. Art is not written: an asset loaded from a bundle is a blank GameObject under its name,
// kept out of the scene until Instantiate clones it (or an empty object of the asked type).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A loaded bundle of assets.</summary>
	public partial class AssetBundle : Object
	{
		public AssetBundle() { }

		public AssetBundle(string name) { this.name = name; }

		public Object mainAsset { get { return Blank(name, typeof(GameObject)); } }

		public Object Load(string assetName) { return Blank(assetName, typeof(GameObject)); }

		public bool Contains(string assetName) { return true; }

		public void Unload(bool unloadAllLoadedObjects) { }

		public static AssetBundle LoadFromMemory(byte[] binary) { return new AssetBundle("memory"); }

		private static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

		/// <summary>
		/// Gives an asset name a prefab of the caller's (a test's) making, in place of the blank
		/// one: the bundles' real content is art and scene data that this repository lacks.
		/// </summary>
		public static void RegisterAsset(string assetName, Object asset)
		{
			GameObject go = asset as GameObject;
			if (go != null)
				Engine.Unroot(go);
			registered[assetName] = asset;
		}

		internal static void ClearRegisteredAssets() { registered.Clear(); }

		/// <summary>A registered asset, else a placeholder: a blank GameObject kept out of the scene (a prefab), or an empty object of the type.</summary>
		internal static Object Blank(string assetName, Type type)
		{
			Object known;
			if (registered.TryGetValue(assetName, out known))
				return known;
			if (type == null || type == typeof(Object) || type == typeof(GameObject))
			{
				GameObject go = new GameObject(assetName);
				Engine.Unroot(go);
				return go;
			}
			Object o = (Object)Activator.CreateInstance(type, true);
			o.name = assetName;
			return o;
		}
	}

	/// <summary>Assets kept with the game, loaded by path.</summary>
	public static partial class Resources
	{
		public static Object Load(string path) { return AssetBundle.Blank(path, typeof(GameObject)); }

		public static Object Load(string path, Type type) { return AssetBundle.Blank(path, type); }

		public static T Load<T>(string path) where T : Object { return (T)AssetBundle.Blank(path, typeof(T)); }

		public static Object LoadAssetAtPath(string path, Type type) { return AssetBundle.Blank(path, type); }

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.isDone = true;
			return op;
		}

		public static void UnloadAsset(Object asset) { }
	}

	/// <summary>An image.</summary>
	public partial class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	/// <summary>An image with pixels.</summary>
	public partial class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public bool LoadImage(byte[] data) { return data != null; }
		public void Apply() { }
	}

	/// <summary>A text asset.</summary>
	public partial class TextAsset : Object
	{
		public string text { get; set; } = "";
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
	}
}
