/*
 * Pans the home camera to the right. A click clears any current camera state, pushes a fresh
 * CameraRightState and sets hScroll. After that, Update calls run on that state each frame while
 * it is still the current one.
 */
using FennoDex.Event;
using FennoDex.Network.Http.Request;
using UnityEngine;
using com.message.thrift.city;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Delegate;


public class RightDelegate : UIDelegate 
{
	
	private bool hScroll;//停机标志位
	
	private float zongX;
	private float zongY;
	private float moveX;
	private float moveY;
	private float cameraY;
	
	
	Vector3 newpos;
	
	float bottomAnchor = -414;
	
	private HomeController ctrl;
	
	public void onClick(GameObject obj)
	{
		GameObject uiRoot = FennoDexApplication.Instance.Variables["HomeRoot"]  as GameObject;
		ctrl = uiRoot.GetComponent<HomeController> ();
		
		if(ctrl.cameraInst.fsm.getCurState() != null){
			ctrl.cameraInst.fsm.clearState();
		}
		CameraRightState right = new CameraRightState();
		ctrl.cameraInst.fsm.pushState(right, true);
		hScroll = true;
	}


	/// <summary>
	/// ctrl is assigned only on click, so the hScroll check keeps Update from using it before the
	/// first click.
	/// </summary>
	private void Update()
	{
		if(hScroll == true)
		{
			CameraRightState cameraTest =  ctrl.cameraInst.fsm.getCurState() as CameraRightState;
			if (cameraTest != null)
			{
				cameraTest.run();
			}
		}
	}
	

}
