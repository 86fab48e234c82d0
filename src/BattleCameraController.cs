/*
 * Sets up the battle background camera: initBK sets pixels per meter to target height over 640, so
 * a 1280-high target gives 2.
 */
using UnityEngine;

public class BattleCameraController : FennoDex.Scene.SceneCamera {

	private string isRetina = "false";

	public void initBK()
	{
		tkCamera = gameObject.GetComponent<tk2dCamera> ();
		unityCamera = gameObject.GetComponent<Camera> ();
		isRetina = PlayerPrefs.GetString("IsRetina");
		string sysTemp = PlayerPrefs.GetString("System");
		tkCamera.CameraSettings.orthographicPixelsPerMeter = tkCamera.TargetResolution.y/640f;
	}
}
