using FennoDex.Application;
using FennoDex.StateMachine;
using UnityEngine;

/// <summary>
/// A glide of the home camera, pushed on the state machine of HomeController.cameraInst by a
/// click handler that then runs it every frame: from where the camera is, it moves in MOVE_TIME
/// seconds to the ground-level view (half the camera height up, as SetBuildingDelegate places
/// it) of the place its subclass names, or, for a vertical glide, up or down to the height its
/// subclass names, then leaves the state machine so the camera is free again.
/// </summary>
public abstract class CameraMoveState : State
{
	/// <summary>
	/// Seconds the glide takes.
	/// </summary>
	public const float MOVE_TIME = 0.5f;

	protected HomeController homeCtrl;

	private Vector3 startPos;
	private Vector3 targetPos;
	private float timer;

	/// <summary>
	/// Finds the home scene and works out the glide's start and end.
	/// </summary>
	public override void onEnter()
	{
		GameObject homeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		homeCtrl = homeRoot.GetComponent<HomeController>();
		Transform cameraTrans = homeCtrl.cameraTrans;
		startPos = cameraTrans.localPosition;
		Vector3 target = getTargetPosition();
		if (cameraTrans.parent != null)
		{
			target = cameraTrans.parent.InverseTransformPoint(target);
		}
		if (isVertical)
		{
			targetPos = new Vector3(startPos.x, target.y, startPos.z);
		}
		else
		{
			targetPos = new Vector3(target.x, homeCtrl.cameraSizeY / 2, startPos.z);
		}
		timer = 0f;
	}

	/// <summary>
	/// One frame of the glide; at its end the camera stands on the target and the state pops
	/// itself.
	/// </summary>
	public override void run()
	{
		if (homeCtrl == null)
		{
			return;
		}
		// Unscaled time keeps the glide going while the game's time scale is changed.
		timer += Time.unscaledDeltaTime;
		homeCtrl.cameraTrans.localPosition = Vector3.Lerp(startPos, targetPos, timer / MOVE_TIME);
		if (timer >= MOVE_TIME)
		{
			homeCtrl.cameraInst.fsm.popState(name);
		}
	}

	/// <summary>
	/// The world position the camera glides to (only its x counts, or only its y for a vertical
	/// glide).
	/// </summary>
	protected abstract Vector3 getTargetPosition();

	/// <summary>
	/// Whether the glide is vertical, into or out of the underground: the camera keeps its x and
	/// takes the target's height. Off by default.
	/// </summary>
	protected virtual bool isVertical
	{
		get { return false; }
	}
}
