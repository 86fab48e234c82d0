using FennoDex.Controller;
using FennoDex.UI;
using UnityEngine;

/// <summary>
/// The controller of one dungeon layer under the home scene: shows what the layer drops.
/// </summary>
public class DungeonController : FrameController
{
	/// <summary>
	/// Shows a dropped item over anchor: its icon and its count text ("X5").
	/// </summary>
	public GameObject creatCoin(string icon, string text, Transform anchor)
	{
		GameObject coin = UINode.create("Global", "DropCoin", anchor);
		if (coin == null)
		{
			return null;
		}
		UISprite sprite = coin.GetComponentInChildren<UISprite>();
		if (sprite != null)
		{
			sprite.spriteName = icon;
		}
		UILabel label = coin.GetComponentInChildren<UILabel>();
		if (label != null)
		{
			label.text = text;
		}
		return coin;
	}
}
