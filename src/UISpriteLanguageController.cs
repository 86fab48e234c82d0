/*
 * Holds a serialized list of per-language entries, each a key with an atlas and a text asset. It
 * exposes one shared instance, loaded lazily from the "languageAtlas" asset in the
 * "launcherAssets" bundle.
 */
using UnityEngine;
using FennoDex.Resource;
using System.Collections.Generic;
using System;

public class UISpriteLanguageController : MonoBehaviour
{
	[Serializable]
	public class LanguageAtlasItem
	{
		public string key;
		public UIAtlas atlas;
		
		public TextAsset tAssets;
	}
	
	[Serializable]
	public class AtlasCollection
	{
		public List<LanguageAtlasItem> param = new List<LanguageAtlasItem> ();

		public UIAtlas getValue (string key)
		{
			// A linear search where the first entry with a matching key wins. No match returns
			// null.
			foreach (LanguageAtlasItem lai in param) {
				if (lai.key.Equals (key)) {
					return lai.atlas;
				}
			}
			return null;
		}
		public TextAsset GetTAsset(string key)
		{
			foreach(LanguageAtlasItem lai in param)
			{
				if (lai.key.Equals (key))
				{
					return lai.tAssets;
				}
			}
			return null;
		}
	}
	
	private static UISpriteLanguageController _instance;
	public static UISpriteLanguageController Instatnce {
		get {
			// Only the first access loads the bundle asset. Later accesses reuse the cached
			// _instance.
			if (_instance == null)
			{
				
				GameObject o = ResourceManager.Instance.loadFromBundle("launcherAssets", "languageAtlas") as GameObject;
				_instance = o.GetComponent<UISpriteLanguageController>();
			}
			return _instance;
		}
	}
	
	public AtlasCollection atlases;
	
}
