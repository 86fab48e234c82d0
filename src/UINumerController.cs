/*
 * Sets the cached UISprite's name to "shuzi" plus the given number.
 */
using UnityEngine;

public class UINumerController : MonoBehaviour {
	private UISprite sprite;
	public void setNumber(int i) {
		if (sprite == null) {
			sprite = gameObject.GetComponent<UISprite>();
		}
		this.sprite.spriteName = "shuzi" + i;
	}
}
