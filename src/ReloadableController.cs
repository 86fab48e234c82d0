using FennoDex.Controller;
using UnityEngine;

/// <summary>
/// Controller whose heavy parts (an avatar from the cache, a sound's volume) are built only while
/// the object is in view of the camera refCameraTrans points at, and released when it leaves the
/// view or when no camera is set. Subclasses build in onReload and release in onUnload, setting
/// Loaded; the check runs every fixed frame, so a subclass that clears Loaded gets onReload again.
/// </summary>
public class ReloadableController : FrameController
{
	/// <summary>
	/// The camera (or the object holding it) that decides whether this object is in view.
	/// </summary>
	public Transform refCameraTrans;

	/// <summary>
	/// True while the heavy parts are built.
	/// </summary>
	public bool Loaded { get; protected set; }

	/// <summary>
	/// Builds the parts shown while in view; sets Loaded when done.
	/// </summary>
	protected virtual void onReload()
	{
	}

	/// <summary>
	/// Releases what onReload built; clears Loaded.
	/// </summary>
	protected virtual void onUnload()
	{
	}

	/// <summary>
	/// Runs as a fixed-frame message, so subclasses keep Update and LateUpdate for themselves.
	/// </summary>
	protected void FixedUpdate()
	{
		if (isInView())
		{
			if (!Loaded)
			{
				onReload();
			}
		}
		else if (Loaded)
		{
			onUnload();
		}
	}

	/// <summary>
	/// No camera means nothing sees the object. An orthographic camera sees a box of
	/// orthographicSize by orthographicSize times the aspect around it; the box is taken twice as
	/// large so objects about to scroll in are already built. Other cameras count as seeing it.
	/// </summary>
	private bool isInView()
	{
		if (refCameraTrans == null)
		{
			return false;
		}
		Camera cam = refCameraTrans.GetComponent<Camera>();
		if (cam == null)
		{
			cam = refCameraTrans.GetComponentInChildren<Camera>();
		}
		if (cam == null || !cam.orthographic)
		{
			return true;
		}
		float halfHeight = cam.orthographicSize;
		float aspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;
		if (cam.rect.height > 0)
		{
			aspect *= cam.rect.width / cam.rect.height;
		}
		float halfWidth = halfHeight * aspect;
		Vector3 offset = transform.position - cam.transform.position;
		return Mathf.Abs(offset.x) <= halfWidth * 2f && Mathf.Abs(offset.y) <= halfHeight * 2f;
	}
}
