/*
 * Keeps the underground scene's camera transform and caches its own transform at start. The camera
 * comes from the home controller's camera object unless it is already set.
 */
using UnityEngine;
using FennoDex.Controller;
using FennoDex.Cache;
using FennoDex.Application;
using FennoDex.Resource;

public class UndergroundController : FrameController
{
	private Transform cameraTrans;
	
	public Transform CameraTrans
	{
		get{return cameraTrans;}
	}
	
	public GameObject background;
	
	public GameObject building;
	
	public GameObject hero;
	
	public HomeController homeCtrl;
	
	private Transform myTrans;
	
	// Use this for initialization
	void Start()
	{
		if (cameraTrans == null)
		{
			// homeCtrl must be assigned before Start, or this throws.
			var cameraObj = homeCtrl.cameraObject;
			cameraTrans = cameraObj.transform;
		}
		
		myTrans = transform;
	}
}
