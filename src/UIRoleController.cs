/*
 * Base for role views that keep a facing flag, base animation name, playback rate and gray state.
 * It passes these to a RoleAvatorController once an animation object exists. generateHeadTexture
 * sets up an orthographic camera under the cameraAnchor child that renders into a 64x64 texture.
 * Update waits at least one frame, then releases that camera reference once generation is done.
 */
using UnityEngine;
using FennoDex.Controller;
using FennoDex.Cache;
using FennoDex.Util;

public abstract class UIRoleController : ReloadableController {
	
	public static int CS_HERO_HEAD = 45;
	public static int CS_HERO_BODY = 75;
	public static int CS_KING_HEAD = 45;
	public static int CS_MONSTER_BODY = 140;
	
	private int frameCount;

	public RoleAvatorController avatorCtrl {get;set;}

	public GameObject avator {get;set;}
	
	public bool isRight {get;set;}
	public string baseAnimation {get;set;}
	public float rate {get;set;}

	protected bool needHeadTex;
	protected bool hasGenerated;
	
	public SceneController ctrlRoot {get;set;}

	private bool _isGray;
	/// <summary>
	/// The setter pushes the value to the avatar controller at once when one is attached.
	/// </summary>
	public bool isGray {
		get {
			return _isGray;
		}
		set {
			_isGray = value;
			if(avatorCtrl!=null)
				avatorCtrl.setAvatorGrayState(_isGray);
		}
	}
	
	protected GameObject animationObj;
	/// <summary>
	/// Shared by all instances; Update decrements it after a head texture is generated.
	/// </summary>
	protected static int index;
	public delegate void CALLBACK(string e);
	public CALLBACK animCallBack{get;set;}
	
	protected void handleAnimation(string e) {
		if (animCallBack != null) {
			animCallBack(e);
		}
	}
	
	/// <summary>
	/// The flag changes even without an animation object, so later animation calls still see the
	/// facing.
	/// </summary>
	public virtual void turnRight() {
		if (!isRight) {
			if (animationObj != null) {
				avatorCtrl.rate = this.rate;
				avatorCtrl.turnRightImpl();
			}
			isRight = true;
		}
	}
	
	public virtual void turnLeft() {
		if (isRight) {
			if (animationObj != null) {
				avatorCtrl.rate = this.rate;
				avatorCtrl.turnLeftImpl();
			}
			isRight = false;
		}
	}
		
	/// <summary>
	/// E.g., ("run", -2) while facing right stores "run_L" at rate 1. A rate of 0 is kept.
	/// </summary>
	public void setBaseAnimation(string name, float rate = 1f) {
		if (isRight) {
			name += "_L";
		}
		if (rate < 0f) {
			rate = 1f;
		}
		this.rate = rate;
		this.baseAnimation = name;
		if (animationObj != null) {
			avatorCtrl.rate = this.rate;
			avatorCtrl.baseAnimation = name;
			avatorCtrl.playAnimation();
		}
			
	}
	
	protected RenderTexture generateHeadTexture(int cameraSize) {
		var rt = new RenderTexture(64,64, 0, RenderTextureFormat.ARGB32);
		GameObject c = new GameObject(gameObject.name + "-c");
		
		var camAnchor = transform.FindChild("cameraAnchor");
		LuaUtil.initGameObject(c, camAnchor, null);
		
		Camera cam = c.AddComponent<Camera>();
		
		cam.clearFlags = CameraClearFlags.SolidColor;
		cam.backgroundColor = Color.clear;
		// Mask 3 selects layers 0 and 1.
		cam.cullingMask = 3; //这里是哪些层可以被摄像机渲染到
		cam.isOrthoGraphic = true;
		cam.orthographicSize = cameraSize;
		cam.nearClipPlane = -10;
		cam.farClipPlane = 10;
		cam.rect = new Rect(0f,0f,1f,(float)(Screen.width/Screen.height));
		cam.targetTexture = rt;
		
		refCameraTrans = c.transform;
		needHeadTex = true;
		
		return rt;
	}
	
	protected void Update() {
		// The first call only counts the frame and returns.
		if (frameCount++ < 1) return;
		
		if (needHeadTex) {
			if (hasGenerated) {
				refCameraTrans = null;
				index--;
			}
			return;
		}
		
		
	}
	
	
}
