// Stand-in for NGUI (outside code that no registry serves; not rebuilt here): the widgets the
// game's scripts call, with only the members they call. Values are stored and read back; nothing
// is drawn. Stored values sit in [SerializeField] fields so Instantiate copies them as Unity does.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>Base of the things NGUI lays out: widgets and panels.</summary>
public abstract class UIRect : MonoBehaviour
{
	/// <summary>The nearest rect on an object above this one, or null.</summary>
	public UIRect parent
	{
		get
		{
			for (Transform t = transform.parent; t != null; t = t.parent)
			{
				UIRect r = t.GetComponent<UIRect>();
				if (r != null)
					return r;
			}
			return null;
		}
	}
}

/// <summary>A rectangle of the UI with a colour, a draw depth and a size in pixels.</summary>
public class UIWidget : UIRect
{
	[SerializeField] private Color mColor = Color.white;
	[SerializeField] private int mDepth;
	[SerializeField] private int mWidth = 100;
	[SerializeField] private int mHeight = 100;

	/// <summary>Width over height; kept as given.</summary>
	public float aspectRatio = 1f;

	public Color color { get { return mColor; } set { mColor = value; } }

	public float alpha
	{
		get { return mColor.a; }
		set { mColor = new Color(mColor.r, mColor.g, mColor.b, value); }
	}

	public int depth { get { return mDepth; } set { mDepth = value; } }

	public int width { get { return mWidth; } set { mWidth = value; } }

	public int height { get { return mHeight; } set { mHeight = value; } }

	/// <summary>The size in local units: width and height.</summary>
	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	public void SetDimensions(int w, int h)
	{
		mWidth = w;
		mHeight = h;
	}
}

/// <summary>A text widget. NGUI colour tags such as [ff0000] and [-] are kept in the text.</summary>
public class UILabel : UIWidget
{
	/// <summary>What the label does with text that does not fit its size.</summary>
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	private static readonly Regex Tags = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bius])\]");

	[SerializeField] private string mText = "";
	[SerializeField] private Overflow mOverflow = Overflow.ShrinkContent;

	/// <summary>Size of a character cell in pixels, used to measure the printed text.</summary>
	public int fontSize = 16;

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			FitToText();
		}
	}

	public Overflow overflowMethod
	{
		get { return mOverflow; }
		set
		{
			mOverflow = value;
			FitToText();
		}
	}

	/// <summary>Size of the text as printed: there is no font here, so each character (colour
	/// tags left out) takes one fontSize-wide cell and each line one fontSize-high row.</summary>
	public Vector2 printedSize
	{
		get
		{
			if (mText.Length == 0)
				return Vector2.zero;
			string[] lines = Tags.Replace(mText, "").Split('\n');
			int longest = 0;
			foreach (string line in lines)
				longest = Math.Max(longest, line.TrimEnd('\r').Length);
			return new Vector2(longest * fontSize, lines.Length * fontSize);
		}
	}

	/// <summary>A label that resizes to its text takes the printed size.</summary>
	private void FitToText()
	{
		Vector2 size = printedSize;
		if (mOverflow == Overflow.ResizeFreely)
			SetDimensions(Mathf.CeilToInt(size.x), Mathf.CeilToInt(size.y));
		else if (mOverflow == Overflow.ResizeHeight)
			height = Mathf.CeilToInt(size.y);
	}
}

/// <summary>A widget showing one sprite of an atlas by name.</summary>
public class UISprite : UIWidget
{
	[SerializeField] private string mSpriteName = "";
	[SerializeField] private UIAtlas mAtlas;
	[SerializeField] private float mFillAmount = 1f;

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }

	/// <summary>The shown part of a filled sprite, 0 to 1.</summary>
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }

	/// <summary>The atlas entry of the current sprite name, or null.</summary>
	public UISpriteData GetAtlasSprite()
	{
		return mAtlas == null ? null : mAtlas.GetSprite(mSpriteName);
	}
}

/// <summary>A widget showing a whole texture.</summary>
public class UITexture : UIWidget
{
	[SerializeField] private Texture mTexture;

	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

/// <summary>A set of named sprites. Art is not loaded, so an atlas holds the entries it is given.</summary>
public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	/// <summary>The entry with this name, or null.</summary>
	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name))
			return null;
		foreach (UISpriteData s in spriteList)
			if (s != null && s.name == name)
				return s;
		return null;
	}
}

/// <summary>One sprite of an atlas: its name and size in pixels.</summary>
[Serializable]
public class UISpriteData
{
	public string name = "";
	public int width;
	public int height;
}
