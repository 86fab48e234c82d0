/*
 * At start, swaps this object's sprite atlas for the current language's atlas when the language is
 * not "chs".
 */
using UnityEngine;

public class UISpriteLanguage : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		if (!K0Util.language.Equals ("chs")) {
			UISprite sprite = gameObject.GetComponent<UISprite> ();
			if (sprite != null) {
				sprite.atlas = UISpriteLanguageController.Instatnce.atlases.getValue (K0Util.language);
			}
		}
	}
}
