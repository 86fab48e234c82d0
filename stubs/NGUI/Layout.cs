// Stand-in for NGUI (outside code that no registry serves; not rebuilt here): the layout parts the
// game's scripts call (grid, table, panel, scroll view), with only the members they call. Layout is
// plain: children are placed in order from the top-left corner; nothing is clipped or drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Places its children in cells of a fixed size, in rows (or columns) of maxPerLine.</summary>
public class UIGrid : MonoBehaviour
{
	/// <summary>Which way the cells run first.</summary>
	public enum Arrangement { Horizontal, Vertical }

	/// <summary>The order children are placed in: as they are in the tree, or by name.</summary>
	public enum Sorting { None, Alphabetic }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;

	/// <summary>Cells per row (or column); 0 for one line.</summary>
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	/// <summary>Inactive children take no cell.</summary>
	public bool hideInactive = true;

	private bool pending;

	/// <summary>Setting it true lays the grid out again in the next Update.</summary>
	public bool repositionNow
	{
		get { return pending; }
		set
		{
			if (value)
			{
				pending = true;
				enabled = true;
			}
		}
	}

	// The grid lays itself out when it starts and whenever it is enabled again, then switches off.
	private void Start()
	{
		Reposition();
		enabled = false;
	}

	private void Update()
	{
		Reposition();
		enabled = false;
	}

	/// <summary>Places the children now.</summary>
	public void Reposition()
	{
		pending = false;
		Place(ChildList());
	}

	/// <summary>Puts trans under the grid and lays the grid out.</summary>
	public void AddChild(Transform trans)
	{
		if (trans == null)
			return;
		trans.SetParent(transform, false);
		Reposition();
	}

	/// <summary>Lays the grid out without t (which stays where it is in the tree); false when t is not one of its cells.</summary>
	public bool RemoveChild(Transform t)
	{
		List<Transform> list = ChildList();
		if (!list.Remove(t))
			return false;
		Place(list);
		return true;
	}

	private List<Transform> ChildList()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf)
				list.Add(t);
		}
		if (sorting == Sorting.Alphabetic)
			list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		return list;
	}

	private void Place(List<Transform> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			int along = maxPerLine > 0 ? i % maxPerLine : i;
			int across = maxPerLine > 0 ? i / maxPerLine : 0;
			int column = arrangement == Arrangement.Horizontal ? along : across;
			int row = arrangement == Arrangement.Horizontal ? across : along;
			Transform t = list[i];
			t.localPosition = new Vector3(column * cellWidth, -row * cellHeight, t.localPosition.z);
		}
	}
}

/// <summary>Places its children in rows of `columns`, each cell as wide and high as the largest
/// widget of its column and row (a child's size is the size of the UIWidget on it, if any).</summary>
public class UITable : MonoBehaviour
{
	/// <summary>Children per row; 0 for one row.</summary>
	public int columns;

	/// <summary>Space between cells.</summary>
	public Vector2 padding = Vector2.zero;

	/// <summary>Inactive children take no cell.</summary>
	public bool hideInactive = true;

	// The table lays itself out when it starts and whenever it is enabled again, then switches off.
	private void Start()
	{
		Reposition();
		enabled = false;
	}

	private void Update()
	{
		Reposition();
		enabled = false;
	}

	/// <summary>Places the children now, in tree order.</summary>
	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf)
				list.Add(t);
		}
		int perRow = columns > 0 ? columns : Math.Max(1, list.Count);
		int rows = (list.Count + perRow - 1) / perRow;
		float[] widths = new float[perRow];
		float[] heights = new float[rows];
		for (int i = 0; i < list.Count; i++)
		{
			UIWidget w = list[i].GetComponent<UIWidget>();
			if (w == null)
				continue;
			widths[i % perRow] = Math.Max(widths[i % perRow], w.width);
			heights[i / perRow] = Math.Max(heights[i / perRow], w.height);
		}
		for (int i = 0; i < list.Count; i++)
		{
			float x = 0f, y = 0f;
			for (int c = 0; c < i % perRow; c++)
				x += widths[c] + padding.x;
			for (int r = 0; r < i / perRow; r++)
				y += heights[r] + padding.y;
			Transform t = list[i];
			t.localPosition = new Vector3(x, -y, t.localPosition.z);
		}
	}
}

/// <summary>A drawing panel; keeps the offset of its clipping area.</summary>
public class UIPanel : UIRect
{
	[SerializeField] private Vector2 mClipOffset = Vector2.zero;

	public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }
}

/// <summary>A scrolling area; ResetPosition moves the content back to where it started.</summary>
public class UIScrollView : MonoBehaviour
{
	private bool recorded;
	private Vector3 startPosition;
	private Vector2 startClipOffset;

	private void Awake()
	{
		Record();
	}

	/// <summary>Puts the view (and its panel's clip offset) back to where they were when it woke.</summary>
	public void ResetPosition()
	{
		Record();
		transform.localPosition = startPosition;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
			panel.clipOffset = startClipOffset;
	}

	private void Record()
	{
		if (recorded)
			return;
		recorded = true;
		startPosition = transform.localPosition;
		UIPanel panel = GetComponent<UIPanel>();
		startClipOffset = panel != null ? panel.clipOffset : Vector2.zero;
	}
}

/// <summary>Lets a drag on this object scroll the view it is in; here only its switch is used.</summary>
public class UIDragScrollView : MonoBehaviour
{
}
