using FennoDex.Controller;
using UnityEngine;

/// <summary>
/// A floating number (damage, healing, experience) drawn with sprites: one child sprite per
/// character of Title, each named from the Prefix set ("lv", "hong", "Exp" ...) and the character.
/// </summary>
public class EffectTitleController : FrameController
{
	private string prefix = string.Empty;
	private string title = string.Empty;

	public string Prefix
	{
		get { return prefix; }
		set
		{
			prefix = value;
			layout();
		}
	}

	public string Title
	{
		get { return title; }
		set
		{
			title = value;
			layout();
		}
	}

	private void layout()
	{
		for (int i = transform.childCount - 1; i >= 0; i--)
		{
			Destroy(transform.GetChild(i).gameObject);
			transform.GetChild(i).parent = null;
		}
		for (int i = 0; i < title.Length; i++)
		{
			GameObject digit = new GameObject(title[i].ToString());
			digit.transform.SetParent(transform, false);
			digit.transform.localPosition = new Vector3(i, 0, 0);
			digit.AddComponent<tk2dSprite>().SetSprite(prefix + "-" + title[i]);
		}
	}
}
