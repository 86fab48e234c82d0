using UnityEngine;

/// <summary>
/// State of the home camera pushed by HomeDelegate: glides the camera to the shop.
/// </summary>
public class CameraShopState : CameraMoveState
{
	public CameraShopState()
	{
		name = "CAMERA_SHOP";
	}

	protected override Vector3 getTargetPosition()
	{
		return homeCtrl.shop.transform.position;
	}
}
