/*
 * Counts unscaled time each frame and, once it passes setLifeTime's value, passes the effect to
 * CacheManager.unloadGameObject under Global.
 */
using UnityEngine;
using FennoDex.Controller;
using FennoDex.Cache;
using FennoDex.Util;
using FennoDex.Event;

public class fireworkEffectController : FrameController {

	public RoleAvatorController cacheCtrl{
		get;
		set;
	}

	private float lifeTimer = 0f;
	/// <summary>
	/// Defaults to 0, so without setLifeTime the effect unloads on the first frame.
	/// </summary>
	private float lifeTime = 0f;

	public void setLifeTime(float time){
		this.lifeTime = time;
	}

	// Update is called once per frame
	protected void Update () {
		this.lifeTimer += Time.unscaledDeltaTime;
		if(this.lifeTimer > lifeTime){
			CacheManager.unloadGameObject("Global",this.gameObject.name,this.gameObject);
			this.lifeTimer=0;
		}
	}
}
