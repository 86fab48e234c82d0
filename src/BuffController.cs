using UnityEngine;
using FennoDex.Resource;
using FennoDex.Util;
using com.model.bean.game.spec;

/// <summary>
/// Base of the buffs a role carries. The role that takes a buff gets it from BuffFactory, puts its
/// object under its own, and sets the buff table row, the target (itself), the caster, the level,
/// the id it keeps the buff under, and the food bonus. From the table row and the level the buff
/// knows its values (param) and how long it lasts (duration). Start shows the row's effect on the
/// target's avatar; a subclass then applies its change and calls init with its tick interval and
/// its lifetime. Each frame the time runs on: handleRate is called once per tick, heroBackFire
/// every frame, and when the lifetime is up the buff destroys itself, which removes its effect
/// and its object and makes the target drop it. A lifetime of zero or less (the table's -1) lasts
/// until the buff is removed. Hits on the target pass through modifyAffectValue, which leaves the
/// value as it is unless a subclass changes it.
/// </summary>
public class BuffController : MonoBehaviour
{
	/// <summary>The buff's row in the buff table.</summary>
	public IBuff buffSpec;

	/// <summary>The role that carries the buff.</summary>
	public RoleController targetCtrl;

	/// <summary>The role that cast the buff.</summary>
	public RoleController origCtrl;

	/// <summary>The level of the skill that attached the buff, counted from 1.</summary>
	public int lv;

	/// <summary>The id the target keeps the buff under; onRemoveBuff is called with it.</summary>
	public int id;

	/// <summary>How many bubbles the skill that attached the buff used.</summary>
	public int consumeBubbleNum;

	/// <summary>
	/// The food's bonus on the team skill, as a fraction: 0.5 makes every value of the buff 150%.
	/// </summary>
	public float extraParam;

	/// <summary>The buff kind (see BuffType), set by the subclass.</summary>
	protected int type;

	/// <summary>The effect shown on the target's avatar, removed with the buff.</summary>
	protected GameObject obj;

	/// <summary>The prefab the effect was made from.</summary>
	protected Object effectPrefab;

	// Seconds between two ticks (0: no ticks) and seconds the buff lasts (0 or less: no end),
	// as init was given them.
	private float rateTime;
	private float lifeTime;

	// Seconds run since init, in all and since the last tick.
	private float curTime;
	private float curRateTime;

	private bool isInited;
	private bool isDestroyed;

	/// <summary>
	/// The buff's three values at its level: ParamN + (lv - 1) * ParaIncN, times 1 + extraParam.
	/// </summary>
	protected float[] param
	{
		get {
			float scale = 1 + extraParam;
			float[] values = new float[3];
			values[0] = (buffSpec.Param1 + (lv - 1) * buffSpec.ParaInc1) * scale;
			values[1] = (buffSpec.Param2 + (lv - 1) * buffSpec.ParaInc2) * scale;
			values[2] = (buffSpec.Param3 + (lv - 1) * buffSpec.ParaInc3) * scale;
			return values;
		}
	}

	/// <summary>
	/// Seconds the buff lasts at its level: Duration + (lv - 1) * DunrationIncrease. The table's
	/// -1 (or any value of 0 or less) means it lasts until removed.
	/// </summary>
	protected float duration
	{
		get {
			if (buffSpec.Duration <= 0) {
				return buffSpec.Duration;
			}
			return buffSpec.Duration + (lv - 1) * buffSpec.DunrationIncrease;
		}
	}

	/// <summary>
	/// Shows the row's effect: AnimEffect[0] is the effect (the text "null" for none) and
	/// AnimEffect[1] the avatar anchor it plays on.
	/// </summary>
	protected void Start()
	{
		string[] animEffect = buffSpec.AnimEffect;
		if (animEffect == null || animEffect.Length < 2 || animEffect[0].Equals("null")) {
			return;
		}
		// The anchors belong to the avatar, which a role only has while it is built.
		if (targetCtrl.avatorCtrl == null) {
			return;
		}
		string effectName = animEffect[0];
		effectPrefab = ResourceManager.Instance.loadFromBundle(effectName, effectName + ".prefab");
		GameObject effectObj = Instantiate(effectPrefab) as GameObject;
		effectObj.initGameObject(targetCtrl.avatorCtrl.getComponent(animEffect[1]).transform, effectName);
		SkillEffectController effectCtrl = effectObj.GetComponent<SkillEffectController>();
		if (effectCtrl != null) {
			effectCtrl.play(targetCtrl.isRight);
		}
		obj = effectObj;
	}

	/// <summary>
	/// Starts the clock: handleRate every rate seconds (none when rate is 0 or less), and the end
	/// after duration seconds (never when duration is 0 or less).
	/// </summary>
	protected void init(float rate, float duration)
	{
		rateTime = rate;
		lifeTime = duration;
		curTime = 0;
		curRateTime = 0;
		isInited = true;
	}

	protected void Update()
	{
		if (!isInited || isDestroyed) {
			return;
		}
		handleTime();
	}

	/// <summary>
	/// Runs the frame's time: the ticks that fell due, the per-frame hook, then the end.
	/// </summary>
	protected virtual void handleTime()
	{
		float delta = Time.deltaTime;
		curTime += delta;
		if (rateTime > 0) {
			curRateTime += delta;
			while (curRateTime >= rateTime && !isDestroyed) {
				curRateTime -= rateTime;
				handleRate();
			}
		}
		if (isDestroyed) {
			return;
		}
		// The hook follows the target's avatar, so it runs only while the avatar is built.
		if (targetCtrl != null && targetCtrl.avatorCtrl != null) {
			heroBackFire();
		}
		if (lifeTime > 0 && curTime >= lifeTime) {
			destroy();
		}
	}

	/// <summary>Called once per tick of init's rate. Does nothing here.</summary>
	protected virtual void handleRate()
	{
	}

	/// <summary>Called every frame while the target's avatar is built. Does nothing here.</summary>
	protected virtual void heroBackFire()
	{
	}

	/// <summary>Called with the role the carrier hits. Does nothing here.</summary>
	public virtual void onHit(RoleController target)
	{
	}

	/// <summary>
	/// Changes a value about to reach the target (negative: damage, positive: healing) and
	/// returns it. Here the value passes unchanged.
	/// </summary>
	public virtual float modifyAffectValue(IPropertyObject attacker, float affectValue, AttackType attackType)
	{
		return affectValue;
	}

	/// <summary>
	/// Ends the buff: removes its effect and its object, and the target drops it by id. Returns
	/// false when it had already ended, so a subclass undoes its change only once.
	/// </summary>
	public virtual bool destroy()
	{
		if (isDestroyed) {
			return false;
		}
		isDestroyed = true;
		if (obj != null) {
			Destroy(obj);
			obj = null;
		}
		Destroy(gameObject);
		if (targetCtrl != null) {
			targetCtrl.onRemoveBuff(id);
		}
		return true;
	}
}
