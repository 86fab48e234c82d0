using System.Collections.Generic;
using FennoDex.Controller;
using UnityEngine;

/// <summary>
/// Flashes the sprites of its object and all its descendants: once played, their colour swings
/// from "from" to "to" and back, each swing taking freq seconds, for time seconds; then (or on
/// stop) they get back the colours they had before. An object may carry several flashes, told
/// apart by group.
/// </summary>
public class FlashController : FrameController
{
	public int group;
	public Color from = Color.white;
	public Color to = Color.white;
	/// <summary>
	/// Seconds the flash lasts.
	/// </summary>
	public float time;
	/// <summary>
	/// Seconds of one swing between the two colours.
	/// </summary>
	public float freq;

	private bool playing;
	private float elapsed;
	private readonly List<tk2dBaseSprite> sprites = new List<tk2dBaseSprite>();
	private readonly List<Color> spriteColors = new List<Color>();
	private readonly List<UIWidget> widgets = new List<UIWidget>();
	private readonly List<Color> widgetColors = new List<Color>();

	/// <summary>
	/// Starts the flash from the "from" colour; a flash already playing starts over.
	/// </summary>
	public void play()
	{
		if (playing)
		{
			restore();
		}
		foreach (tk2dBaseSprite sprite in GetComponentsInChildren<tk2dBaseSprite>(true))
		{
			sprites.Add(sprite);
			spriteColors.Add(sprite.color);
		}
		foreach (UIWidget widget in GetComponentsInChildren<UIWidget>(true))
		{
			widgets.Add(widget);
			widgetColors.Add(widget.color);
		}
		playing = true;
		elapsed = 0f;
		apply(from);
	}

	/// <summary>
	/// Ends the flash at once; the colours are given back.
	/// </summary>
	public void stop()
	{
		if (playing)
		{
			restore();
		}
	}

	protected void Update()
	{
		if (!playing)
		{
			return;
		}
		elapsed += Time.deltaTime;
		if (elapsed >= time)
		{
			restore();
			return;
		}
		float t = 1f;
		if (freq > 0f)
		{
			// Swings up on even passes and back down on odd ones.
			float pass = elapsed / freq;
			int n = (int)pass;
			t = pass - n;
			if (n % 2 == 1)
			{
				t = 1f - t;
			}
		}
		apply(new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t,
			from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t));
	}

	private void apply(Color color)
	{
		foreach (tk2dBaseSprite sprite in sprites)
		{
			if (sprite != null)
			{
				sprite.color = color;
			}
		}
		foreach (UIWidget widget in widgets)
		{
			if (widget != null)
			{
				widget.color = color;
			}
		}
	}

	private void restore()
	{
		for (int i = 0; i < sprites.Count; i++)
		{
			if (sprites[i] != null)
			{
				sprites[i].color = spriteColors[i];
			}
		}
		for (int i = 0; i < widgets.Count; i++)
		{
			if (widgets[i] != null)
			{
				widgets[i].color = widgetColors[i];
			}
		}
		sprites.Clear();
		spriteColors.Clear();
		widgets.Clear();
		widgetColors.Clear();
		playing = false;
	}
}
