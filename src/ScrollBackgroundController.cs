using System.Collections.Generic;
using FennoDex.Controller;
using UnityEngine;

/// <summary>
/// A background layer made of items (its children) laid side by side along x. Each frame the items
/// move speed units per second along x, and an item that has drifted more than half the row's
/// length away from the centre (the scene camera when one is set, else the layer itself) is moved
/// to the other end of the row, so the layer never runs out while it scrolls or the camera pans.
/// A subclass refreshes a moved item in onUpdateItem.
/// </summary>
public class ScrollBackgroundController : FrameController
{
	/// <summary>
	/// Scroll speed in units per second along x; 0 stands still.
	/// </summary>
	public float speed;

	/// <summary>
	/// The scene camera's object; its transform is the centre when cameraTrans is not set.
	/// </summary>
	public GameObject camera;

	/// <summary>
	/// Transform of the scene camera the row stays centred on.
	/// </summary>
	public Transform cameraTrans;

	private List<Transform> items;

	// The row repeats every rowLength units: the number of items times the gap between the first
	// two. A layer of fewer than two items does not wrap.
	private float rowLength;

	void Start()
	{
		items = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			items.Add(transform.GetChild(i));
		}
		items.Sort((a, b) => a.position.x.CompareTo(b.position.x));

		rowLength = 0;
		if (items.Count >= 2)
		{
			rowLength = (items[1].position.x - items[0].position.x) * items.Count;
		}
	}

	// Runs after the camera has moved in Update.
	void LateUpdate()
	{
		if (items == null)
		{
			return;
		}

		float step = speed * Time.deltaTime;
		if (step != 0)
		{
			foreach (Transform item in items)
			{
				item.position = item.position + new Vector3(step, 0, 0);
			}
		}

		if (rowLength <= 0)
		{
			return;
		}

		Transform centre = cameraTrans;
		if (centre == null)
		{
			centre = camera != null ? camera.transform : transform;
		}
		float centreX = centre.position.x;
		float half = rowLength / 2;
		foreach (Transform item in items)
		{
			bool moved = false;
			while (item.position.x - centreX < -half)
			{
				item.position = item.position + new Vector3(rowLength, 0, 0);
				moved = true;
			}
			while (item.position.x - centreX > half)
			{
				item.position = item.position - new Vector3(rowLength, 0, 0);
				moved = true;
			}
			if (moved)
			{
				onUpdateItem(item);
			}
		}
	}

	/// <summary>
	/// An item was moved to the other end of the row. A plain layer has nothing to refresh.
	/// </summary>
	protected virtual void onUpdateItem(Transform item)
	{
	}
}
