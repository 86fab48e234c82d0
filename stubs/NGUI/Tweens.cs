// Stand-in for NGUI (outside code that no registry serves; not rebuilt here): the tweens and
// animations the game's scripts call, with only the members they call plus the values a tween
// runs on (from, to, duration, delay) and its onFinished listeners. A tween moves linearly by
// Time.deltaTime each Update; at its end it switches itself off and calls onFinished once.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Base of the tweens: runs a factor from 0 to 1 (or back) over duration seconds after delay.</summary>
public abstract class UITweener : MonoBehaviour
{
	/// <summary>The tween whose onFinished is running.</summary>
	public static UITweener current;

	public float delay;
	public float duration = 1f;

	/// <summary>A number that lets UIPlayTween and the game pick tweens of one object.</summary>
	public int tweenGroup;

	public readonly List<EventDelegate> onFinished = new List<EventDelegate>();

	private float factor;
	private bool forward = true;
	private bool started;
	private float startTime;

	/// <summary>How far the tween is, 0 (from) to 1 (to).</summary>
	public float tweenFactor { get { return factor; } }

	/// <summary>Plays towards `to` (true) or back towards `from` (false), from where it is now.</summary>
	public void Play(bool playForward)
	{
		forward = playForward;
		enabled = true;
	}

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	/// <summary>Goes back to the start of the current direction (`from` forward, `to` in reverse) and waits the delay again.</summary>
	public void ResetToBeginning()
	{
		started = false;
		factor = forward ? 0f : 1f;
		OnUpdate(factor, false);
	}

	private void Update()
	{
		if (!started)
		{
			started = true;
			startTime = Time.time + delay;
		}
		if (Time.time < startTime)
			return;
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		factor += forward ? step : -step;
		bool finished = forward ? factor >= 0.99999f : factor <= 0.00001f;
		if (finished)
			factor = forward ? 1f : 0f;
		OnUpdate(factor, finished);
		if (!finished)
			return;
		enabled = false;
		UITweener before = current;
		current = this;
		try
		{
			EventDelegate.Execute(onFinished);
		}
		finally
		{
			current = before;
		}
	}

	/// <summary>Applies the value at factor f (0 to 1) to the object.</summary>
	protected abstract void OnUpdate(float f, bool isFinished);
}

/// <summary>Moves the object's local position from `from` to `to`.</summary>
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float f, bool isFinished)
	{
		transform.localPosition = from + (to - from) * f;
	}
}

/// <summary>Scales the object's local scale from `from` to `to`.</summary>
public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float f, bool isFinished)
	{
		transform.localScale = from + (to - from) * f;
	}
}

/// <summary>Plays the tweens of one group on a target object and calls onFinished when all have ended.</summary>
public class UIPlayTween : MonoBehaviour
{
	/// <summary>The object whose tweens play; this object when none is set.</summary>
	public GameObject tweenTarget;

	/// <summary>Only tweens with this tweenGroup play.</summary>
	public int tweenGroup;

	/// <summary>Tweens of the target's children play too.</summary>
	public bool includeChildren;

	public readonly List<EventDelegate> onFinished = new List<EventDelegate>();

	private EventDelegate hook;
	private int running;

	/// <summary>Plays the group's tweens forward (true) or in reverse (false).</summary>
	public void Play(bool forward)
	{
		GameObject target = tweenTarget != null ? tweenTarget : gameObject;
		UITweener[] tweens = includeChildren ? target.GetComponentsInChildren<UITweener>(true) : target.GetComponents<UITweener>();
		if (hook == null)
			hook = new EventDelegate(TweenFinished);
		running = 0;
		foreach (UITweener tw in tweens)
		{
			if (tw.tweenGroup != tweenGroup)
				continue;
			if (!tw.onFinished.Contains(hook))
				tw.onFinished.Add(hook);
			running++;
			tw.Play(forward);
		}
		if (running == 0)
			EventDelegate.Execute(onFinished);
	}

	private void TweenFinished()
	{
		if (UITweener.current != null)
			UITweener.current.onFinished.Remove(hook);
		if (running <= 0)
			return;
		running--;
		if (running == 0)
			EventDelegate.Execute(onFinished);
	}
}

/// <summary>Shows the sprites of the UISprite's atlas whose names start with namePrefix, one after another.</summary>
public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public string namePrefix = "";
	public bool loop = true;

	private readonly List<string> frames = new List<string>();
	private bool playing = true;
	private int index;
	private float elapsed;

	/// <summary>False once a non-looping animation has shown its last frame.</summary>
	public bool isPlaying { get { return playing; } }

	public void Play()
	{
		playing = true;
		Rebuild();
	}

	/// <summary>Back to the first frame, ready to play again.</summary>
	public void ResetToBeginning()
	{
		playing = true;
		index = 0;
		elapsed = 0f;
		Rebuild();
		UISprite sprite = GetComponent<UISprite>();
		if (sprite != null && frames.Count > 0)
			sprite.spriteName = frames[0];
	}

	private void Start()
	{
		Rebuild();
	}

	private void Update()
	{
		// With fewer than two frames (an atlas with no matching sprites) there is nothing to step through.
		if (!playing || frames.Count < 2 || framesPerSecond <= 0)
			return;
		UISprite sprite = GetComponent<UISprite>();
		elapsed += Time.deltaTime;
		float frameTime = 1f / framesPerSecond;
		while (playing && elapsed >= frameTime)
		{
			elapsed -= frameTime;
			if (++index >= frames.Count)
			{
				index = 0;
				playing = loop;
			}
			if (playing && sprite != null)
				sprite.spriteName = frames[index];
		}
	}

	private void Rebuild()
	{
		frames.Clear();
		UISprite sprite = GetComponent<UISprite>();
		if (sprite == null || sprite.atlas == null)
			return;
		foreach (UISpriteData s in sprite.atlas.spriteList)
			if (s != null && s.name.StartsWith(namePrefix ?? ""))
				frames.Add(s.name);
		frames.Sort(string.CompareOrdinal);
	}
}
