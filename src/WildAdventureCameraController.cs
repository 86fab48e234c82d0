/*
 * A camera for the wild adventure scene, built on SceneCamera. initBK picks up the tk2d and Unity
 * cameras, reads the stored retina flag and sets the pixels per meter. After initBK, Update and
 * LateUpdate return at once. Otherwise Update stops when LuaUtil.cameraRaycast against the UI
 * camera reports a hit. LateUpdate works out the camera's view size in world units and the
 * rectangle it covers around its current position. Start must run before either update method,
 * since they read myTrans and uiCamera.
 */
using System;
using UnityEngine;
using FennoDex.Scene;
using FennoDex.Util;

public class WildAdventureCameraController : SceneCamera
{
	private Vector3 cameraSize = Vector3.one;

	private bool inClickCheck;

	private float timer;

	private float padY = 287;

	private float MAX_VELOCITY_REBACK_Y = 1000;

	private float ACCELERATE_Y = 250;

	private float bottomAnchor = -414;

	private Vector3 mouseDownPosition;
	
	private float velocityY;

	private float accelerateX;

	private float velocityResetY;

	private float accelerateY;

	private float _lock;

	private float lockCache = 10;

	private Camera uiCamera;

	private bool isBK;
	
	public Vector3 sceneSize { get; set; }
	
	public Vector3 origPos { get; set; }
	
	public bool isOneItem { get; set; }
	
	public Transform myTrans { get; set; }
	
	private string isRetina = "false";
	public void initBK()
	{
		tkCamera = this.gameObject.GetComponent<tk2dCamera>();
		unityCamera = this.gameObject.GetComponent<Camera>();
		isRetina = PlayerPrefs.GetString("IsRetina");
		string system = PlayerPrefs.GetString("System");

		// This keeps the view 1136 units wide at any resolution. A target width of 2272 gives 2
		// pixels per meter, and 2272 / 2 = 1136.
		tkCamera.CameraSettings.orthographicPixelsPerMeter = tkCamera.TargetResolution.x/1136;
		
		isBK = true;
	}
	
	// Use this for initialization
	void Start()
	{		
		this.myTrans = transform;
		
		// The UI camera is found by the path "UIRoot/Camera". If that object is missing,
		// GetComponent on null throws.
		uiCamera = GameObject.Find("UIRoot/Camera").GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update()
	{
		if (isBK) {
			return;
		}
		RaycastHit emptyIn3D;
		bool isRaycast = LuaUtil.cameraRaycast(uiCamera, out emptyIn3D);
		if (isRaycast)
		{
			return;
		}
		float detalTime = Time.deltaTime;
		Vector3 currentPos = this.myTrans.localPosition;
	}
	
	
	private void LateUpdate()
	{		
		if (isBK) {
			return;
		}

		if (this.tkCamera != null)
		{					
			if (this.cameraSize == Vector3.zero)
			{
				if (isRetina.Equals("true")) {
					this.cameraSize = new Vector3(this.tkCamera.TargetResolution.x / this.tkCamera.CameraSettings.orthographicPixelsPerMeter , this.tkCamera.TargetResolution.y / this.tkCamera.CameraSettings.orthographicPixelsPerMeter , 0);
				}else{
					this.cameraSize = new Vector3(this.tkCamera.TargetResolution.x / this.tkCamera.CameraSettings.orthographicPixelsPerMeter, this.tkCamera.TargetResolution.y / this.tkCamera.CameraSettings.orthographicPixelsPerMeter, 0);
				}
				
			}
			
			Vector3 currentPos = this.myTrans.localPosition;
			// The rectangle is centered on the camera. A size of 1136 at x = 0 spans x from -568
			// to 568.
			Rect cameraRect = new Rect(currentPos.x - this.cameraSize.x / 2, currentPos.y - this.cameraSize.y / 2, this.cameraSize.x, this.cameraSize.y);
			
		}
	}
	
	private void reset()
	{
		this.timer = 0;
	}
}
