/*
 * On start, initialises the SceneCamera component found on the assigned camera object.
 */
using UnityEngine;

using FennoDex.Cache;
using FennoDex.Controller;
using FennoDex.Scene;
using FennoDex.Log;

public class IkonController : NormalController {
    public GameObject camera;

    public TextMesh tm;

	private void Start() {
		camera.GetComponent<SceneCamera>().init();
	}
}
