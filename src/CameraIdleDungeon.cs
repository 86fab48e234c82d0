using UnityEngine;

/// <summary>
/// State of the home camera pushed by IdleDungeonDelegate: glides the camera up or down to the
/// topmost dungeon layer that is idle, whose fight state is 0 (no fight going on, its heroes
/// free); it stays where it is when no layer is idle.
/// </summary>
public class CameraIdleDungeon : CameraMoveState
{
	public CameraIdleDungeon()
	{
		name = "CAMERA_IDLE_DUNGEON";
	}

	protected override bool isVertical
	{
		get { return true; }
	}

	protected override Vector3 getTargetPosition()
	{
		DungeonController idle = null;
		int idleLayer = 0;
		foreach (var kv in homeCtrl.underTable)
		{
			DungeonController ctrl = kv.Value;
			if (ctrl == null || ctrl.data == null || ctrl.data.FightState != 0)
			{
				continue;
			}
			if (idle == null || kv.Key < idleLayer)
			{
				idle = ctrl;
				idleLayer = kv.Key;
			}
		}
		return idle != null ? idle.getCameraPosition() : homeCtrl.cameraTrans.position;
	}
}
