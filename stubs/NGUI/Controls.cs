// Stand-in for NGUI (outside code that no registry serves; not rebuilt here): the controls the
// game's scripts call, with only the members they call. A click arrives as the OnClick message
// (Unity's SendMessage, as NGUI's camera sends it) and reaches the control's listeners. Listener
// lists are readonly so that Instantiate does not share one list between a prefab and its copies.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>A callback kept in a listener list (onClick, onChange, onFinished ...).</summary>
public class EventDelegate
{
	/// <summary>A listener: a method with no parameters.</summary>
	public delegate void Callback();

	private readonly Callback callback;

	public EventDelegate(Callback call) { callback = call; }

	/// <summary>True when there is a callback whose object has not been destroyed.</summary>
	public bool isValid
	{
		get
		{
			if (callback == null)
				return false;
			UnityEngine.Object target = callback.Target as UnityEngine.Object;
			return ReferenceEquals(target, null) || target != null;
		}
	}

	/// <summary>Calls the callback; false when there is none to call.</summary>
	public bool Execute()
	{
		if (!isValid)
			return false;
		callback();
		return true;
	}

	/// <summary>Calls every delegate of the list, in order (a listener may change the list meanwhile).</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		foreach (EventDelegate d in list.ToArray())
			if (d != null)
				d.Execute();
	}

	/// <summary>Adds the callback to the list unless it is there already; returns its delegate.</summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		foreach (EventDelegate d in list)
			if (d != null && d.callback == callback)
				return d;
		EventDelegate added = new EventDelegate(callback);
		list.Add(added);
		return added;
	}

	/// <summary>Makes the callback the list's only delegate.</summary>
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		list.Clear();
		EventDelegate d = new EventDelegate(callback);
		list.Add(d);
		return d;
	}
}

/// <summary>Plain C# events for one object's clicks and presses; Get adds it where missing.</summary>
public class UIEventListener : MonoBehaviour
{
	/// <summary>A handler of a click on go.</summary>
	public delegate void VoidDelegate(GameObject go);

	/// <summary>A handler of a press (state true) or release (false) on go.</summary>
	public delegate void BoolDelegate(GameObject go, bool state);

	// Properties, not fields: Instantiate copies fields, and a copy must not call the prefab's handlers.
	public VoidDelegate onClick { get; set; }
	public BoolDelegate onPress { get; set; }

	/// <summary>The listener of go, added if it has none.</summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
			listener = go.AddComponent<UIEventListener>();
		return listener;
	}

	private void OnClick()
	{
		if (onClick != null)
			onClick(gameObject);
	}

	private void OnPress(bool isPressed)
	{
		if (onPress != null)
			onPress(gameObject, isPressed);
	}
}

/// <summary>A clickable button: its listeners and the sprite it shows in each state.</summary>
public class UIButton : MonoBehaviour
{
	public readonly List<EventDelegate> onClick = new List<EventDelegate>();

	[SerializeField] private string mNormalSprite = "";
	[SerializeField] private string mHoverSprite = "";
	[SerializeField] private string mPressedSprite = "";
	[SerializeField] private string mDisabledSprite = "";

	/// <summary>The sprite shown while enabled; set on the object's UISprite at once.</summary>
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			if (isEnabled)
				ShowSprite(value);
		}
	}

	public string hoverSprite { get { return mHoverSprite; } set { mHoverSprite = value; } }

	public string pressedSprite { get { return mPressedSprite; } set { mPressedSprite = value; } }

	/// <summary>The sprite shown while disabled; set on the object's UISprite at once when disabled.</summary>
	public string disabledSprite
	{
		get { return mDisabledSprite; }
		set
		{
			mDisabledSprite = value;
			if (!isEnabled)
				ShowSprite(value);
		}
	}

	/// <summary>Whether the button takes clicks: its collider's switch, or (with no collider) the component's.</summary>
	public bool isEnabled
	{
		get
		{
			if (!enabled)
				return false;
			Collider c = GetComponent<Collider>();
			return c == null || c.enabled;
		}
		set
		{
			if (isEnabled == value)
				return;
			Collider c = GetComponent<Collider>();
			if (c != null)
			{
				c.enabled = value;
				if (value)
					enabled = true;
			}
			else
				enabled = value;
			ShowSprite(value ? mNormalSprite : mDisabledSprite);
		}
	}

	private void Awake()
	{
		UISprite sprite = GetComponent<UISprite>();
		if (string.IsNullOrEmpty(mNormalSprite) && sprite != null)
			mNormalSprite = sprite.spriteName;
	}

	private void OnClick()
	{
		if (isEnabled)
			EventDelegate.Execute(onClick);
	}

	private void ShowSprite(string name)
	{
		UISprite sprite = GetComponent<UISprite>();
		if (sprite != null && !string.IsNullOrEmpty(name))
			sprite.spriteName = name;
	}
}

/// <summary>An on/off switch; a click flips it and every change calls onChange with current set.</summary>
public class UIToggle : MonoBehaviour
{
	/// <summary>The toggle whose onChange is running.</summary>
	public static UIToggle current;

	/// <summary>The state the toggle takes when it starts.</summary>
	public bool startsActive;

	public readonly List<EventDelegate> onChange = new List<EventDelegate>();

	private bool started;
	private bool isActive;

	/// <summary>On or off. Before Start this sets the starting state; Start then applies it and calls onChange.</summary>
	public bool value
	{
		get { return started ? isActive : startsActive; }
		set
		{
			if (!started)
				startsActive = value;
			else
				Set(value);
		}
	}

	private void Start()
	{
		if (started)
			return;
		started = true;
		isActive = !startsActive;
		Set(startsActive);
	}

	private void OnClick()
	{
		if (enabled)
			value = !value;
	}

	private void Set(bool state)
	{
		if (isActive == state)
			return;
		isActive = state;
		if (current != null)
			return;
		current = this;
		try
		{
			EventDelegate.Execute(onChange);
		}
		finally
		{
			current = null;
		}
	}
}

/// <summary>A text input field: its value, shown on its label, and its submit listeners.</summary>
public class UIInput : MonoBehaviour
{
	/// <summary>The input whose onSubmit is running.</summary>
	public static UIInput current;

	/// <summary>The label that shows the value.</summary>
	public UILabel label;

	/// <summary>Longest value kept, in characters; 0 for no limit.</summary>
	public int characterLimit;

	public readonly List<EventDelegate> onSubmit = new List<EventDelegate>();

	[SerializeField] private string mValue = "";
	[SerializeField] private bool mSelected;

	/// <summary>The text typed; cut to characterLimit, and shown on the label.</summary>
	public string value
	{
		get { return mValue; }
		set
		{
			string v = value ?? "";
			if (characterLimit > 0 && v.Length > characterLimit)
				v = v.Substring(0, characterLimit);
			mValue = v;
			if (label != null)
				label.text = v;
		}
	}

	/// <summary>Whether the field has the keyboard focus.</summary>
	public bool isSelected { get { return mSelected; } set { mSelected = value; } }

	/// <summary>Sends the value: calls onSubmit with current set (NGUI does this on the Enter key).</summary>
	public void Submit()
	{
		current = this;
		try
		{
			EventDelegate.Execute(onSubmit);
		}
		finally
		{
			current = null;
		}
	}
}

/// <summary>A bar filled to a value from 0 to 1.</summary>
public class UIProgressBar : MonoBehaviour
{
	[SerializeField] private float mValue = 1f;

	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

/// <summary>A progress bar the player can drag.</summary>
public class UISlider : UIProgressBar
{
}

/// <summary>A drop-down list of strings and the one chosen.</summary>
public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();

	[SerializeField] private string mSelected;

	/// <summary>The chosen string (any string may be set); the first item when none was chosen by Start.</summary>
	public string value { get { return mSelected; } set { mSelected = value; } }

	private void Start()
	{
		if (string.IsNullOrEmpty(mSelected) && items.Count > 0)
			mSelected = items[0];
	}
}
