using System.Collections.Generic;
using FennoDex.Controller;
using FennoDex.Resource;
using FennoDex.Util;
using UnityEngine;

/// <summary>
/// The avatar of a hero or monster. Its parts ("A-" slots) and effect anchors ("ae-" slots) are the
/// named objects of gameObjectParam; a child with an Animator plays its animations. The role that
/// owns it sets baseAnimation and rate, dresses it (updateRoleAvator, updateMonsterAvator) and turns
/// it. Effects played on it are given back here when they end and kept, hidden, for the next time
/// the same effect is shown.
/// </summary>
public class RoleAvatorController : FrameController
{
	/// <summary>
	/// Receives the events the avatar's animations send, such as a hit frame or the end of a clip.
	/// </summary>
	public delegate void CALLBACK(string e);

	/// <summary>
	/// Seconds a hit knocks the avatar back, and how far (local units) at the start.
	/// </summary>
	private const float SHAKE_TIME = 0.2f;
	private const float SHAKE_DISTANCE = 4f;

	private readonly Dictionary<string, List<GameObject>> effectCache = new Dictionary<string, List<GameObject>>();

	/// <summary>
	/// The animation played; right-facing avatars play the "_L" form of it.
	/// </summary>
	public string baseAnimation { get; set; }

	/// <summary>
	/// Speed of the animations, 1 being normal.
	/// </summary>
	public float rate { get; set; }

	public CALLBACK animationCallback { get; set; }

	private bool facingRight;

	private float shakeTimer;
	private float shakeDir;
	private Vector3 shakeOrigin;
	private GameObject shakeObj;

	public RoleAvatorController()
	{
		rate = 1f;
	}

	/// <summary>
	/// The named part or anchor of the avatar, e.g. "A-MO-1" or "ae-3"; null when it has none.
	/// </summary>
	public GameObject getComponent(string key)
	{
		return gameObjectParam.getValue(key);
	}

	/// <summary>
	/// The Animator that plays the avatar's animations, or null.
	/// </summary>
	public Animator getAnimator()
	{
		return GetComponentInChildren<Animator>(true);
	}

	/// <summary>
	/// The object that holds the Animator, or null.
	/// </summary>
	public GameObject getAnimationObject()
	{
		Animator animator = getAnimator();
		return animator == null ? null : animator.gameObject;
	}

	/// <summary>
	/// Plays baseAnimation at rate.
	/// </summary>
	public void playAnimation()
	{
		Animator animator = getAnimator();
		if (animator == null)
		{
			return;
		}
		animator.speed = rate;
		if (!string.IsNullOrEmpty(baseAnimation))
		{
			animator.Play(baseAnimation);
		}
	}

	/// <summary>
	/// Faces right: the avatar is turned 180 degrees about y and plays the "_L" form of
	/// baseAnimation.
	/// </summary>
	public void turnRightImpl()
	{
		facingRight = true;
		transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		if (baseAnimation != null && !baseAnimation.EndsWith("_L"))
		{
			baseAnimation += "_L";
		}
		playAnimation();
	}

	/// <summary>
	/// Faces left, the avatar's own direction: no turn, and baseAnimation without "_L".
	/// </summary>
	public void turnLeftImpl()
	{
		facingRight = false;
		transform.localRotation = Quaternion.identity;
		if (baseAnimation != null && baseAnimation.EndsWith("_L"))
		{
			baseAnimation = baseAnimation.Substring(0, baseAnimation.Length - 2);
		}
		playAnimation();
	}

	/// <summary>
	/// Called by the avatar's animations at their events; passes the event on to animationCallback.
	/// </summary>
	public void handleAnimationEvent(string e)
	{
		if (animationCallback != null)
		{
			animationCallback(e);
		}
	}

	/// <summary>
	/// Puts go and all its descendants on the given layer.
	/// </summary>
	public void exchangeLayer(GameObject go, int layer)
	{
		LuaUtil.exchangeLayer(go, layer);
	}

	/// <summary>
	/// Negates the local z of go and all its descendants, so their drawing order stays right once
	/// the avatar is turned about y.
	/// </summary>
	public void convertZ(GameObject go)
	{
		LuaUtil.convertZ(go);
	}

	/// <summary>
	/// Dresses a hero or king. Hides every "A-" part first, so any part not named in comps stays
	/// hidden. The text before the first '-' of a comp picks the slot, e.g. "HAT-3" shows sprite
	/// "HAT-3" in slot "A-HAT"; a sprite the slot's collection lacks hides the slot.
	/// </summary>
	public void updateRoleAvator(List<string> comps)
	{
		foreach (GameObjectCollectionItem item in gameObjectParam.param)
		{
			if (item.key.StartsWith("A-"))
			{
				item.obj.SetActive(false);
			}
		}
		foreach (string comp in comps)
		{
			string key = comp.Substring(0, comp.IndexOf('-'));
			GameObject obj = gameObjectParam.getValue("A-" + key);
			if (obj != null)
			{
				if (obj.GetComponent<tk2dSprite>().SetSprite(comp) == false)
				{
					obj.SetActive(false);
				}
				else
				{
					obj.SetActive(true);
				}
				// The "LT" piece is also shown in the "RT" slot.
				if (key.Equals("LT"))
				{
					obj = gameObjectParam.getValue("A-RT");
					obj.GetComponent<tk2dSprite>().SetSprite(comp);
					obj.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Dresses a monster from prefab "MA-{type}-{idx}" of bundle "MA-{type}": each "A-" slot shows
	/// the sprite of its name without "A-" from the prefab's collection, and slots the monster
	/// lacks are hidden.
	/// </summary>
	public void updateMonsterAvator(int type, int idx)
	{
		foreach (GameObjectCollectionItem item in gameObjectParam.param)
		{
			if (item.key.StartsWith("A-"))
			{
				item.obj.SetActive(false);
			}
		}
		string assetPrefabName = "MA-" + type.ToString() + "-" + idx.ToString();
		GameObject prefab = ResourceManager.Instance.loadFromBundle("MA-" + type.ToString(), assetPrefabName + ".prefab") as GameObject;
		tk2dSpriteCollectionData msprites = prefab.GetComponent<tk2dSpriteCollectionData>();

		foreach (GameObjectCollectionItem item in gameObjectParam.param)
		{
			if (item.key.StartsWith("A-"))
			{
				GameObject obj = item.obj;
				string spriteName = item.key.Substring(2);
				if (msprites.GetSpriteDefinition(spriteName) != null)
				{
					obj.GetComponent<tk2dSprite>().SetSprite(msprites, spriteName);
					obj.SetActive(true);
				}
				else
				{
					obj.GetComponent<tk2dSprite>().SetSprite(msprites, "1");
					obj.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Tints the sprites of go and all its descendants.
	/// </summary>
	public void setAvatorColor(GameObject go, Color color)
	{
		foreach (tk2dBaseSprite sprite in go.GetComponentsInChildren<tk2dBaseSprite>(true))
		{
			sprite.color = color;
		}
	}

	/// <summary>
	/// Gives the sprites of go and all its descendants back their own colours (untinted white).
	/// </summary>
	public void resetAvatorColor(GameObject go)
	{
		setAvatorColor(go, Color.white);
	}

	/// <summary>
	/// Greys the whole avatar out, or gives it back its colours.
	/// </summary>
	public void setAvatorGrayState(bool isGray)
	{
		setAvatorColor(gameObject, isGray ? Color.gray : Color.white);
	}

	/// <summary>
	/// A hit from the given position knocks the animation object back, away from it, and it returns
	/// over SHAKE_TIME seconds.
	/// </summary>
	public void shake(Vector3 from)
	{
		GameObject obj = getAnimationObject();
		if (obj == null)
		{
			return;
		}
		// A hit during a knock-back keeps the place it started from.
		if (shakeTimer <= 0f || shakeObj != obj)
		{
			shakeOrigin = obj.transform.localPosition;
		}
		shakeObj = obj;
		shakeDir = transform.position.x >= from.x ? 1f : -1f;
		// Turned about y, the avatar's local x runs the other way.
		if (facingRight)
		{
			shakeDir = -shakeDir;
		}
		shakeTimer = SHAKE_TIME;
	}

	protected void Update()
	{
		if (shakeTimer <= 0f)
		{
			return;
		}
		shakeTimer -= Time.deltaTime;
		if (shakeObj == null)
		{
			shakeTimer = 0f;
			return;
		}
		if (shakeTimer <= 0f)
		{
			shakeTimer = 0f;
			shakeObj.transform.localPosition = shakeOrigin;
			return;
		}
		float offset = SHAKE_DISTANCE * shakeTimer / SHAKE_TIME;
		shakeObj.transform.localPosition = shakeOrigin + new Vector3(shakeDir * offset, 0f, 0f);
	}

	/// <summary>
	/// Takes back a finished effect: it is hidden and kept under its name.
	/// </summary>
	public void removeEffect(string effectName, GameObject effect)
	{
		effect.SetActive(false);
		List<GameObject> cached;
		if (!effectCache.TryGetValue(effectName, out cached))
		{
			cached = new List<GameObject>();
			effectCache[effectName] = cached;
		}
		if (!cached.Contains(effect))
		{
			cached.Add(effect);
		}
	}
}
