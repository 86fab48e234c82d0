/*
 * Displays an effect camera's render texture through a material, starts an optional sprite
 * animation, and removes its parent object on any animation event.
 */
using UnityEngine;
using FennoDex.Util;

public class SkillBoardController : MonoBehaviour {

	public tk2dSpriteAnimator animator;
	public Material mat;

	private EffectCameraController _effectCamera;
	public EffectCameraController EffectCamera {
		get {
			return _effectCamera;
		}
		set {
			// Only the first camera assigned is kept.
			if(_effectCamera == null) {
				_effectCamera = value;
				mat.SetTexture("_MainTex", _effectCamera.renderTex);
			}
		}
	}

	// Use this for initialization
	private void Start () {
		if (animator != null) {
			animator.Play();
		}
	}
	
	public void handleAnimationEvent(string eve) {
		Destroy(transform.parent.gameObject);
	}
}
