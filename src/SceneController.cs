using System.Collections.Generic;
using FennoDex.Controller;
using UnityEngine;

/// <summary>
/// Controller on the root of a scene prefab. ReplaceSceneAction gives it the scene parameters
/// before its Start; it holds the scene camera, turns taps into hits on the scene's colliders and
/// sends the camera into a texture while a UI blurs the scene.
/// </summary>
public class SceneController : AbstractController
{
	/// <summary>
	/// Object holding the scene's Camera.
	/// </summary>
	public GameObject cameraObject;

	/// <summary>
	/// Transform that moves the scene camera.
	/// </summary>
	public Transform cameraTrans;

	/// <summary>
	/// Parameters the scene was switched to with ("param" of the Game.SwitchScene event), or null.
	/// </summary>
	public Dictionary<string, object> sceneParam { get; set; }

	/// <summary>
	/// A press that moves further than this many pixels before release is a drag, not a click.
	/// </summary>
	private const float CLICK_MOVE_LIMIT = 10f;

	private bool pressed;
	private Vector3 pressPosition;

	/// <summary>
	/// Draws the scene camera into rt instead of the screen.
	/// </summary>
	public virtual void blurScreen(RenderTexture rt)
	{
		Camera cam = sceneCamera();
		if (cam != null)
		{
			cam.targetTexture = rt;
		}
	}

	/// <summary>
	/// Draws the scene camera to the screen again.
	/// </summary>
	public virtual void clearBlur()
	{
		Camera cam = sceneCamera();
		if (cam != null)
		{
			cam.targetTexture = null;
		}
	}

	/// <summary>
	/// True in the frame the mouse button (or a finger) goes down over a collider; hitObj is the
	/// collider's object.
	/// </summary>
	protected bool checkMouseDown(Camera cam, out GameObject hitObj)
	{
		hitObj = null;
		if (!Input.GetMouseButtonDown(0))
		{
			return false;
		}
		return raycast(cam, out hitObj);
	}

	/// <summary>
	/// True in the frame a press is released near where it began (a tap, not a drag of the
	/// scene) over a collider; hitObj is the collider's object. Call it every frame so the press
	/// is seen.
	/// </summary>
	protected bool checkClick(Camera cam, out GameObject hitObj)
	{
		hitObj = null;
		if (Input.GetMouseButtonDown(0))
		{
			pressed = true;
			pressPosition = Input.mousePosition;
		}
		if (pressed && Input.GetMouseButtonUp(0))
		{
			pressed = false;
			if (Vector3.Distance(Input.mousePosition, pressPosition) <= CLICK_MOVE_LIMIT)
			{
				return raycast(cam, out hitObj);
			}
		}
		return false;
	}

	protected new virtual void OnDestroy()
	{
		base.OnDestroy();
	}

	private Camera sceneCamera()
	{
		if (cameraObject == null)
		{
			return null;
		}
		return cameraObject.GetComponent<Camera>();
	}

	private static bool raycast(Camera cam, out GameObject hitObj)
	{
		hitObj = null;
		if (cam == null)
		{
			return false;
		}
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit) && hit.collider != null)
		{
			hitObj = hit.collider.gameObject;
			return true;
		}
		return false;
	}
}
