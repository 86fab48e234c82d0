/*
 * Rewinds and hides the object once its sprite animation stops playing.
 */
using UnityEngine;
using FennoDex.Util;

public class SkillSplashController : MonoBehaviour {

	public UISpriteAnimation anim;
	
	void Update () {
		if (anim != null && !anim.isPlaying) {
			anim.ResetToBeginning();
			gameObject.SetActive(false);
		}
	}
}
