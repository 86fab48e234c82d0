/*
 * Scene camera whose backdrop setup fetches the tk2d and Unity cameras on the same object, derives
 * pixels per meter from the target resolution height, and marks itself as a backdrop camera.
 * sceneSize and origPos are plain properties that the scene controller fills.
 */
using FennoDex.Scene;
using UnityEngine;

public class KingdomCameraController : SceneCamera
{
	private float accelerateX = -4000f;

	private bool inClickCheck;

	private float timer;

	private Vector3 mouseDownPosition;

	private Vector3 cameraSize = Vector3.zero;

	private float velocityX;

	private float velocityResetY;

	private float accelerateY;

	private float _lock;

	private float padY = 287f;

	private float MAX_VELOCITY_REBACK_Y = 1000f;

	private float ACCELERATE_Y = 250f;

	private float lockCache = 10f;

	private Camera uiCamera;

	private Transform myTrans;

	private bool isBK;

	private string isRetina = "false";

	public KingdomCameraController()
	{
	}

	public Vector3 sceneSize
	{
		get;
		set;
	}

	public Vector3 origPos
	{
		get;
		set;
	}

	public void initBK()
	{
		tkCamera = base.gameObject.GetComponent<tk2dCamera>();
		unityCamera = base.gameObject.GetComponent<Camera>();
		isRetina = PlayerPrefs.GetString("IsRetina");
		PlayerPrefs.GetString("System");
		// Scales to twice the height over 639; a 640-pixel-high target gives about 2.003 pixels
		// per meter.
		tkCamera.CameraSettings.orthographicPixelsPerMeter = tkCamera.TargetResolution.y / 639f * 2f;
		isBK = true;
	}

	public void initSeasonBK()
	{
		tkCamera = base.gameObject.GetComponent<tk2dCamera>();
		unityCamera = base.gameObject.GetComponent<Camera>();
		isRetina = PlayerPrefs.GetString("IsRetina");
		PlayerPrefs.GetString("System");
		// The season backdrop uses the height over 640, so a 640-pixel-high target gives exactly
		// 1.
		tkCamera.CameraSettings.orthographicPixelsPerMeter = tkCamera.TargetResolution.y / 640f;
		isBK = true;
	}

	private void Start()
	{
		myTrans = base.transform;
		// The UI camera is looked up once at start, by its path under UIRoot.
		uiCamera = GameObject.Find("UIRoot/Camera").GetComponent<Camera>();
	}

	private void Update()
	{
	}

	private void LateUpdate()
	{
	}

	private void reset()
	{
		timer = 0f;
	}
}
