/*
 * Pans a 2D world camera horizontally with drag, carries the motion on as inertia that slows to a
 * stop, and clamps the view inside the scene width. Update turns single-touch or editor mouse
 * drags into a velocity, then moves the camera by that velocity and decelerates it. LateUpdate
 * then pushes the view back inside zero to sceneSize.x. initBK switches the camera into a static
 * mode where both update methods return at once.
 */
using UnityEngine;
using FennoDex.Util;
using FennoDex.Scene;

public class WorldCameraController : SceneCamera {

	//将镜头移至此位置，显示整个场景。（相当于缩小）
	public Vector3 origPos {
		get;
		set;
	}



	bool inClickCheck;	//低端机检测点击标记

	float timer;

	//记录Unity编辑器下 鼠标上次点击的坐标
	Vector3 mouseDownPosition;
	
	//横、竖两个方向上的阻尼惯性反弹参数
	float accelerateX = -4000;

	float velocityX = 0;
	
	float velocityResetY = 0;
	float accelerateY = 0;

	float _lock;

	float padY = 287;

	float MAX_VELOCITY_REBACK_Y = 1000;
	float ACCELERATE_Y = 250;

	Camera uiCamera;

	//场景的尺寸
	public Vector3 sceneSize {
		get;
		set;
	}

	float bottomAnchor = -414;
	Transform myTrans;

	float lockCache = 10;

	bool isBK = false;

	/// <summary>
	/// Zero means not yet computed; LateUpdate fills it once as the view size in world units.
	/// </summary>
	Vector3 cameraSize = Vector3.zero;
	string isRetina = "false";

	public void initBK() {
		tkCamera = gameObject.GetComponent<tk2dCamera>();
		unityCamera = gameObject.GetComponent<Camera>();
		
		isRetina = PlayerPrefs.GetString("IsRetina");
		string system = PlayerPrefs.GetString ("System");
		
		// Scales pixels-per-meter to a 640-pixel-high design, and isBK then turns off dragging and
		// clamping.
		tkCamera.CameraSettings.orthographicPixelsPerMeter = tkCamera.TargetResolution.y/640;
		
		isBK = true;
	}
	// Use this for initialization
	void Start () {
		myTrans = transform;
		uiCamera = GameObject.Find ("UIRoot/Camera").GetComponent<Camera>();


	}
	
	// Update is called once per frame
	void Update () {
		if (isBK) {
			return;
		}
		RaycastHit hit;
		// A hit through the UI camera means the touch is on UI, so the scene does not pan.
		if (LuaUtil.cameraRaycast (uiCamera, out hit)) {
			return;	
		}
		float deltaTime = Time.deltaTime;

		Vector3 localPos = myTrans.localPosition;

		if(DragSwitch){
			isDraging = false;
			if(LuaUtil.getTouchCount() == 1){
				float xMove = localPos.x;
				float yMove = localPos.y;
				if(Input.GetTouch(0).phase == TouchPhase.Moved){
					isDraging = true;
					xMove -= Input.GetAxis("Mouse X")*xSpeed*0.5f;
					xMove = (Mathf.CeilToInt(xMove));
					// The drag becomes a velocity, so the velocity step below moves the camera by
					// exactly the drag distance in the same frame.
					velocityX = (xMove - localPos.x)/deltaTime;
					
					if(accelerateX*velocityX > 0){
						accelerateX = -1 * accelerateX;
					}
				}else{
					isDraging = false;
				}
			} else if(Input.GetMouseButton(0) && LuaUtil.isEditor()) {
				float xMove = localPos.x;
				float yMove = localPos.y;
				isDraging = true;

				xMove -= Input.GetAxis("Mouse X")*xSpeed*0.5f;
				xMove = (Mathf.CeilToInt(xMove));

				velocityX = (xMove - localPos.x)/deltaTime;
				if(accelerateX*velocityX > 0){
					accelerateX = -1 * accelerateX;
				}

			}
		}

		localPos = myTrans.localPosition;
		if(velocityX != 0){
			float xMove = localPos.x;

			xMove += velocityX*deltaTime;

			xMove = (Mathf.CeilToInt(xMove));
			myTrans.localPosition = new Vector3(xMove,localPos.y,localPos.z);

			// Decelerates toward zero; e.g. 800 with -4000 and a 0.02 s frame becomes 720, and
			// when the sign would change it stops at 0.
			float temp = velocityX + accelerateX*deltaTime;

			if(temp*velocityX <= 0){
				velocityX = 0;
			}else{
				velocityX = temp;
			}
		}
	}
	
	void LateUpdate () {
		if (isBK) {
			return;
		}
		if(tkCamera != null){
			if (cameraSize == Vector3.zero) {

				if(isRetina.Equals("true")){
					cameraSize = new Vector3(tkCamera.TargetResolution.x/tkCamera.CameraSettings.orthographicPixelsPerMeter,
					                         tkCamera.TargetResolution.y/tkCamera.CameraSettings.orthographicPixelsPerMeter,0);

				}else{
					cameraSize = new Vector3(tkCamera.TargetResolution.x/tkCamera.CameraSettings.orthographicPixelsPerMeter,
					                         tkCamera.TargetResolution.y/tkCamera.CameraSettings.orthographicPixelsPerMeter,0);
				}
			}

			Vector3 localPos = myTrans.localPosition;


			Rect rect = new Rect(
				localPos.x - cameraSize.x/2,
				localPos.y - cameraSize.y/2,
				cameraSize.x,
				cameraSize.y
				);

			if (rect.xMin < 0) {
				myTrans.Translate(Mathf.CeilToInt(0-rect.xMin),0,0);
			} else if (rect.xMax > sceneSize.x) {
				// Shifts left by the overshoot, but never past the point where the left edge would
				// go below zero when the scene is narrower than the view.
				myTrans.Translate(Mathf.CeilToInt(Mathf.Max(sceneSize.x - rect.xMax, 0 - rect.xMin)),0,0);
			}
		}
	}

	void reset(){
		timer = 0;
	}
}
