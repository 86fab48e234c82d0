/*
 * Shows an experience number by loading the global EffectTitle prefab under anchor at 0.66 scale.
 * It then sets the prefab's prefix to "Exp" and its title to the given number.
 */
using UnityEngine;
using FennoDex.Cache;
using FennoDex.Util;
using FennoDex.Controller;
public class BottomExpController : FrameController {

    public Transform anchor;
	// Use this for initialization
	void Start () {
	
	}

    public void setData(int character) {
        var obj_ = CacheManager.loadGameObject("Global", "EffectTitle");
        obj_.initGameObject(anchor, "EffectTitle");
        obj_.transform.localScale= new Vector3(0.66f, 0.66f, 1);
        EffectTitleController ctrl= obj_.GetComponent<EffectTitleController>();
        tk2dSprite tks = obj_.GetComponent<tk2dSprite>();
        ctrl.Prefix= "Exp";
        ctrl.Title = character.ToString();
    }
}
