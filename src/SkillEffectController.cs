/*
 * Runs a reusable skill effect made of particle systems, tk2d sprite animations, Animators and
 * trails, and can slide it in a straight line. reset returns it to the local origin with
 * everything stopped, and play restarts the visuals. initLinear or initLinearWithObject starts
 * motion that Update advances by moveSpeed per unscaled second until the target is reached or
 * passed. pause and resume share one flag that freezes particle stepping, sprite animation and
 * motion. With a positive lifeTime, Update releases the object once that many unscaled seconds
 * have passed.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Controller;
using FennoDex.Cache;
using FennoDex.Util;
public class SkillEffectController : FrameController {
	public List<ParticleSystem> psList;	//粒子特效
	public List<tk2dSpriteAnimator> tkList;	//2d动画

	private TrailRenderer[] trailList;	//拖尾
	public float lifeTime;
	public float moveSpeed = 500f;
	private GameObject endObj;
	private Vector3 endPos;
	private Vector3 startPos;
	private Vector3 direction;
	private Transform myTrans;
	private bool fired;
	private Animator[] animators;
	/// <summary>
	/// Unscaled seconds since the last reset, counted even while paused.
	/// </summary>
	private float lifeTimer;
    public RoleAvatorController cacheCtrl{get;set;}

	/// <summary>
	/// Position after the last move step; each frame steps on from here.
	/// </summary>
	private Vector3 prePos;

	/// <summary>
	/// resume runs first to clear the pause flag; trails stay off until the next linear init turns
	/// them on.
	/// </summary>
	public override void reset () {
		lifeTimer = 0;
		resume();
		fired = false;
		if (myTrans == null) {
			myTrans = transform;
		}
		myTrans.localPosition = Vector3.zero;
		myTrans.localRotation = LuaUtil.createQuaternion(0, 0, 0);
		foreach(tk2dSpriteAnimator e in tkList) {
			e.StopAndResetFrame();	//2d动画需要stop后重置回第零帧
		}
		foreach(ParticleSystem e in psList) {
			e.Stop(false);		//粒子特效需要stop后，再play才会从头播放
		}
		if (trailList != null) {
			foreach(TrailRenderer trailRenderer in trailList) {
				trailRenderer.enabled = false;
			}
		}
	}

	public void setLifeTime(float time) {
		lifeTime = time;
	}

	private bool _pause;
	/// <summary>
	/// Pausing switches Animators to Normal mode so they follow Time.timeScale, while Update stops
	/// stepping particles and moving the effect.
	/// </summary>
	public void pause() {
		if (!_pause) {
			if(animators != null) {
				foreach(Animator anim in animators) {
					anim.updateMode = AnimatorUpdateMode.Normal;
				}
			}
			if (tkList != null) {
				foreach(tk2dSpriteAnimator e in tkList) {
					e.Pause();
				}
			}
			_pause = true;
		}	
	}

	public void resume() {
		if (_pause) {
			foreach(Animator anim in animators) {
				anim.updateMode = AnimatorUpdateMode.UnscaledTime;
			}
            if (tkList != null)
            {
                foreach (tk2dSpriteAnimator e in tkList)
                {
                    e.Resume();
                }
            }
			_pause = false;
		}
	}

	/// <summary>
	/// Particles that are already playing or paused are left alone, while every sprite animation
	/// restarts at frame zero.
	/// </summary>
	public void play(bool flip = false) {
		foreach(ParticleSystem e in psList) {
			if (e.isStopped) e.Play(false);	//暂停状态调用Play会继续播放，不会从头播放
		}
		foreach(tk2dSpriteAnimator e in tkList) {
			e.PlayFrom(0);
		}
	}

	/// <summary>
	/// endPos is a world point; it is stored relative to the parent, and only its x and y set the
	/// travel direction.
	/// </summary>
	public void initLinear(Vector3 endPos) {
		isFollowObj = false;
		this.endPos = transform.parent.InverseTransformPoint(endPos);//将绝对坐标转换为相对于父节点的相对坐标
		startPos = transform.localPosition;
		direction = this.endPos - startPos;
		direction.z = 0;
		direction.Normalize();
		myTrans = transform;
		myTrans.localPosition = new Vector3(startPos.x , startPos.y , endPos.z);	//直线运动起始位置的z取目标对象的z
		prePos = myTrans.localPosition;
		fired = true;
		if (trailList != null) {
			foreach(TrailRenderer trailRenderer in trailList) {
				trailRenderer.enabled = true;
			}
		}
	}

	private bool isFollowObj;
	/// <summary>
	/// Like initLinear, but Update re-reads the target each frame, so the effect follows a moving
	/// object.
	/// </summary>
	public void initLinearWithObject(GameObject endObj) {
		isFollowObj = true;
		myTrans = transform;
		this.endObj = endObj;
		Vector3 endPos = myTrans.parent.InverseTransformPoint(this.endObj.transform.position);//获取目标偏移位置的世界坐标再取得相对于自身父节点的相对坐标
		startPos = transform.localPosition;
		direction = endPos - startPos;	//将目标相对于父节点的相对位置作为方向
		direction.z = 0;
		direction.Normalize();
		myTrans.localPosition = new Vector3(startPos.x,startPos.y , endPos.z);//直线运动的起始位置的z取目标的z坐标
		prePos = myTrans.localPosition;
		fired = true;
		if (trailList != null) {
			foreach(TrailRenderer trailRenderer in trailList) {
				trailRenderer.enabled = true;
			}
		}
	}

	protected void Update() {
		lifeTimer += Time.unscaledDeltaTime;	//lifeTime设定了就会自动清理掉，不设定会持续存在
		// A lifeTime of zero or less never expires. On expiry handleEffectFinished runs, then the
		// object goes to cacheCtrl, else to the Global cache, else it is destroyed.
		if (lifeTime > 0 && lifeTimer >= lifeTime) {
			handleEffectFinished();
			if(cacheCtrl != null) {
				cacheCtrl.removeEffect(gameObject.name, gameObject);
			}else if (CacheManager.isCacheObject(gameObject)) {
				CacheManager.unloadGameObject("Global", gameObject.name, gameObject);
			}else {
				Destroy(gameObject);
			}
			return;
		}

		// Particles are stepped by hand with unscaled time, so they ignore Time.timeScale and halt
		// while paused.
		if (!_pause) {
			foreach(ParticleSystem e in psList)
				e.Simulate(Time.unscaledDeltaTime, false, false);	//true会重置粒子
		}
		
		if (!fired) return;
		if (!_pause) {
			if (isFollowObj) {
				if (endObj != null) {
					Vector3 endPos = myTrans.parent.InverseTransformPoint(endObj.transform.position);
					startPos = myTrans.localPosition;
					direction = endPos - startPos;	//将目标相对于父节点的相对位置作为方向
					direction.z = 0;
					direction.Normalize();
					Vector3 lastDirection = direction;
					
					//直线运动位置由方向 和移动速度决定
					myTrans.localPosition = prePos + new Vector3(direction.x * moveSpeed * Time.unscaledDeltaTime,
					                                             direction.y * moveSpeed * Time.unscaledDeltaTime, 0);
					Vector3 curPos = myTrans.localPosition;
					myTrans.localPosition = new Vector3(curPos.x, curPos.y, endPos.z);	//直线运动的行进过程按目标的z坐标做直线运动
					prePos = myTrans.localPosition;
					Vector3 lastDirection1 = endPos-curPos;
					// The dot product is zero or less once the step has reached or passed the
					// target.
					if(Vector3.Dot(lastDirection,lastDirection1) <= 0)
					{
						handleMotionFinished();
						fired = false;
					}
				}
				else {
					handleMotionFinished();
					fired = false;
				}
			}
			else {
				Vector3 lastDirection = endPos-myTrans.localPosition;
				//都是按相对坐标做直线运动
				myTrans.localPosition = prePos + new Vector3(direction.x * moveSpeed * Time.unscaledDeltaTime,
					                                                 direction.y * moveSpeed * Time.unscaledDeltaTime, 0);
				Vector3 lastDirection1 = endPos-myTrans.localPosition;
				// E.g., with equal z, target x=100, current x=90, speed 500 and a 0.03 s frame:
				// the step moves 15 to x=105, and (10,0)·(-5,0) = -50, so motion ends.
				if(Vector3.Dot(lastDirection,lastDirection1) <= 0) {
					handleMotionFinished();
					fired = false;
				}
			}
		}
	}

	/// <summary>
	/// Subclass hook, called once per move when the effect arrives or its target is gone.
	/// </summary>
	public virtual void handleMotionFinished() {

	}

	/// <summary>
	/// Subclass hook, called just before an expired effect is released.
	/// </summary>
	protected virtual void handleEffectFinished() {

	}
	
	/// <summary>
	/// A pause made before Start finds animators null and only sets the flag, so Start applies the
	/// matching update mode here.
	/// </summary>
	void Start () {
		animators = gameObject.GetComponentsInChildren<Animator>();
		trailList = gameObject.GetComponentsInChildren<TrailRenderer>();
		if (!_pause) {
			foreach(Animator anim in animators) {
				anim.updateMode = AnimatorUpdateMode.UnscaledTime;
			}
		}else {
			foreach(Animator anim in animators) {
				anim.updateMode = AnimatorUpdateMode.Normal;	//普通模式会通过Time.timeScale影响动画播放速度
			}
		}
	}
	
}
