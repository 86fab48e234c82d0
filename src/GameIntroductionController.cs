/*
 * Runs the game introduction scene. Start initialises the scene camera and creates the text UI
 * with UIManager's attach point. Update steps the newbie guide state machine every frame, and
 * OnDestroy removes the UI.
 */
using UnityEngine;
using FennoDex.Controller;
using FennoDex.Scene;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;

public class GameIntroductionController : SceneController {
	
	public GameObject textUI;
	
	private GameObject uiObj;
	
	// Use this for initialization
	void Start () {
		SceneCamera camera = cameraObject.GetComponent<SceneCamera>();
		camera.init();
		
		uiObj = Instantiate(textUI) as GameObject;
		LuaUtil.initGameObject(uiObj, UIManager.Instance.uiAttach);
	}
	
	// Update is called once per frame
	void Update () {
        NewbFSM.instance.run();
	}
	
	void OnDestroy() {
		if (uiObj != null) {
			DestroyImmediate(uiObj);
		}
	}
}
