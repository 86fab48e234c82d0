using UnityEngine;

/// <summary>
/// State of the home camera pushed by RightDelegate: glides the camera to the right end of the
/// city, the rightmost of its buildings, the free slot (buildMark), the shop and the hotel.
/// </summary>
public class CameraRightState : CameraMoveState
{
	public CameraRightState()
	{
		name = "CAMERA_RIGHT";
	}

	protected override Vector3 getTargetPosition()
	{
		Vector3 right = homeCtrl.cameraTrans.position;
		bool found = false;
		foreach (BuildingController ctrl in homeCtrl.buildingTable.Values)
		{
			takeRightmost(ctrl.gameObject, ref right, ref found);
		}
		if (homeCtrl.buildMark != null)
		{
			takeRightmost(homeCtrl.buildMark.gameObject, ref right, ref found);
		}
		takeRightmost(homeCtrl.shop, ref right, ref found);
		takeRightmost(homeCtrl.hotel, ref right, ref found);
		return right;
	}

	/// <summary>
	/// Keeps obj's position in right when obj is shown and further right than what was kept.
	/// </summary>
	private static void takeRightmost(GameObject obj, ref Vector3 right, ref bool found)
	{
		if (obj == null || !obj.activeInHierarchy)
		{
			return;
		}
		Vector3 pos = obj.transform.position;
		if (!found || pos.x > right.x)
		{
			right = pos;
			found = true;
		}
	}
}
