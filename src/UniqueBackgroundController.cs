/*
 * Moves its object along x by a fixed fraction of the camera's x travel since Start, for a
 * parallax layer.
 */
using UnityEngine;
using FennoDex.Controller;

public class UniqueBackgroundController : FrameController {
	public GameObject camera;
	public Transform cameraTrans;
	public float factor;	// 表示视图随着镜头左右平移的比例
	
	private Vector3 origCameraPos;
	private Vector3 origPos;
	private Transform myTrans;

	void Start () {
		origCameraPos = camera.transform.position;
		origPos = transform.position;
		myTrans = transform;
	}
	
	// Update is called once per frame
	private void LateUpdate () {
		Vector3 camPos = cameraTrans.position;
		// E.g., factor 0.5 and a camera moved 200 to the right move this object 100.
		myTrans.position = new Vector3(origPos.x + (camPos.x - origCameraPos.x) * factor, origPos.y, origPos.z);
	}
}
