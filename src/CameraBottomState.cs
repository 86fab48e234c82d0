using UnityEngine;

/// <summary>
/// State of the home camera pushed by BottomDungeonDelegate: glides the camera down to the
/// bottom of the underground, the deepest dungeon layer of the city shown (it stays where it is
/// when the city has no layer).
/// </summary>
public class CameraBottomState : CameraMoveState
{
	public CameraBottomState()
	{
		name = "CAMERA_BOTTOM";
	}

	protected override bool isVertical
	{
		get { return true; }
	}

	protected override Vector3 getTargetPosition()
	{
		DungeonController bottom = null;
		int bottomLayer = 0;
		foreach (var kv in homeCtrl.underTable)
		{
			if (kv.Value != null && (bottom == null || kv.Key > bottomLayer))
			{
				bottom = kv.Value;
				bottomLayer = kv.Key;
			}
		}
		return bottom != null ? bottom.getCameraPosition() : homeCtrl.cameraTrans.position;
	}
}
