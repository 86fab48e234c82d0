using System.Collections.Generic;
using UnityEngine;
using FennoDex.StateMachine;
using com.model.bean.game.spec;

/// <summary>
/// Base of the roles that stand and act in a scene: heroes, kings and monsters. A role has battle
/// properties (1-based types: power, toughness, HP, MP, HP and MP recovery), extend and element
/// properties, each with the percent and fixed changes that buffs add; a state machine its
/// subclass drives; the buffs attached to it; an avatar facing left or right that plays a base
/// animation at a rate; and the events a battle listens to. Its avatar parts are built while in
/// view (ReloadableController).
/// </summary>
public class RoleController : ReloadableController, IPropertyObject
{
	/// <summary>Which avatar anchor each attack effect plays on, shared by all roles.</summary>
	public static Dictionary<string, string> AttackAnchorTable = new Dictionary<string, string>();

	public float[] battleProperty = new float[8];
	public float[] curBattle = new float[8];
	public float[] percentBattle = new float[8];
	public float[] fixedBattle = new float[8];
	public float[] extendProperty = new float[15];
	public float[] percentExtend = new float[15];
	public float[] fixedExtend = new float[15];
	public float[] elementProperty = new float[5];
	public float[] percentElement = new float[5];
	public float[] fixedElement = new float[5];
	public float fixedAttackTime;
	public float fixedNormalExpand;
	public float percentNormalExpand;

	/// <summary>The buffs attached and active on this role.</summary>
	public List<BuffController> buffTable = new List<BuffController>();

	/// <summary>The HP this role has lost in the battle, after clamping.</summary>
	public float damage;

	/// <summary>
	/// Set while the next floating number comes from a skill or a buff, so it shows at their
	/// anchor instead of the attacker's.
	/// </summary>
	public bool isSkills;
	public bool isBuff;

	/// <summary>Whether the role has been hit by a physical (job 1) or a spell (job 2) hero.</summary>
	public bool isPhysics;
	public bool isSpells;

	/// <summary>The role's slot in its team, counted from 1.</summary>
	public int index { get; set; }

	public event System.Action<RoleController, RoleController> beAttackedEvent;
	public event System.Action beKilledEvent;

	public RoleController()
	{
	}

	public Transform myTrans { get; set; }

	/// <summary>The scene controller the role belongs to (a battle, the home city, ...).</summary>
	public SceneController ctrlRoot { get; set; }

	/// <summary>The scene the role was set up in.</summary>
	public string curScene { get; set; }

	public bool isForeGround { get; set; }

	/// <summary>The role this one attacks, and the point it chases instead of that role when set.</summary>
	public RoleController curTargetCtrl { get; set; }
	public Transform chaseTargetTrans { get; set; }

	public RoleAvatorController avatorCtrl { get; set; }
	public bool isRight { get; set; }
	public string baseAnimation { get; set; }
	public float rate { get; set; }
	protected GameObject animationObj;

	/// <summary>Whether the role's own animation and actions are stopped.</summary>
	public bool isPaused { get; private set; }

	protected void onBeAttacked(RoleController who, RoleController hiter)
	{
		if (beAttackedEvent != null)
		{
			beAttackedEvent(who, hiter);
		}
	}

	protected void onBeKilled()
	{
		if (beKilledEvent != null)
		{
			beKilledEvent();
		}
	}

	/// <summary>
	/// Stops or resumes the role's own animation and the actions on its object, whatever the
	/// battle's time scale does.
	/// </summary>
	public void pause(bool pauseOrNot)
	{
		isPaused = pauseOrNot;
		if (animationObj != null)
		{
			Animator animator = animationObj.GetComponent<Animator>();
			if (animator != null)
			{
				animator.speed = pauseOrNot ? 0f : 1f;
			}
		}
		FennoDex.Action.ActionProcessor processor = GetComponent<FennoDex.Action.ActionProcessor>();
		if (processor != null)
		{
			if (pauseOrNot)
			{
				processor.pause();
			}
			else
			{
				processor.resume();
			}
		}
	}

	/// <summary>Pushes the named state with no param, entering it at once.</summary>
	public void pushState(string name)
	{
		pushState(name, null, true);
	}

	/// <summary>Pushes the named state with its param, entering it at once.</summary>
	public void pushState(string name, Dictionary<string, object> param)
	{
		pushState(name, param, true);
	}

	/// <summary>
	/// Pushes the state the name stands for with the param's values; immediate enters it now,
	/// otherwise it waits below the states pushed after it.
	/// </summary>
	public virtual void pushState(string name, Dictionary<string, object> param, bool immediate)
	{
	}

	public virtual void popState(string name)
	{
	}

	public virtual State getCurState()
	{
		return null;
	}

	/// <summary>The current state's name, or an empty string with no state.</summary>
	public string getCurStateName()
	{
		State state = getCurState();
		return state == null ? string.Empty : state.name;
	}

	public virtual void clearState()
	{
	}

	/// <summary>Runs one step of the current state.</summary>
	public virtual void run()
	{
	}

	/// <summary>A 1-based battle property with the buffs' changes: base times (1 + percent) plus fixed.</summary>
	public virtual float getBattleProperty(int type)
	{
		return battleProperty[type - 1] * (1 + percentBattle[type - 1]) + fixedBattle[type - 1];
	}

	public virtual float getElementProperty(int type)
	{
		return elementProperty[type - 1] * (1 + percentElement[type - 1]) + fixedElement[type - 1];
	}

	public virtual float getExtendProperty(int type)
	{
		return extendProperty[type - 1] * (1 + percentExtend[type - 1]) + fixedExtend[type - 1];
	}

	public virtual void modifyBattleProperty(int propertyType, float val, bool critical)
	{
	}

	public virtual void beHit(IPropertyObject attacker, float value, bool critical, AttackType attackType)
	{
	}

	public virtual void beHitImpl(IPropertyObject attacker, float value, bool critical)
	{
	}

	public virtual float battleHurtFormula(RoleController target, out bool isCritical)
	{
		isCritical = false;
		return 0f;
	}

	public virtual float skillHurtFormula(ISkill skillSpec, RoleController target, float hurtRate)
	{
		return 0f;
	}

	/// <summary>Attaches an active buff at level lv, cast by origCtrl with one bubble.</summary>
	public void attachBuff(IBuff buffSpec, int lv, RoleController origCtrl, bool isActive = true)
	{
		attachBuff(buffSpec, lv, origCtrl, isActive, 1);
	}

	public virtual void attachBuff(IBuff buffSpec, int lv, RoleController origCtrl, bool isActive, int consumeBubbleNum, float extraParam = 0f)
	{
	}

	public virtual void removeAllBuff()
	{
	}

	public virtual void onRemoveBuff(int id)
	{
	}

	public virtual void attachFood(string foodId)
	{
	}

	public virtual void foreGround()
	{
	}

	public virtual void backGround()
	{
	}

	/// <summary>
	/// Flips only on a change, and only when an animation object exists; isRight is updated
	/// without one, and the avatar is turned when it is built.
	/// </summary>
	public virtual void turnRight()
	{
		if (!isRight)
		{
			if (animationObj != null)
			{
				avatorCtrl.rate = rate;
				avatorCtrl.turnRightImpl();
			}
			isRight = true;
		}
	}

	public virtual void turnLeft()
	{
		if (isRight)
		{
			if (animationObj != null)
			{
				avatorCtrl.rate = rate;
				avatorCtrl.turnLeftImpl();
			}
			isRight = false;
		}
	}

	/// <summary>
	/// Right-facing roles play the "_L" animations; a negative rate means normal speed.
	/// </summary>
	public void setBaseAnimation(string name, float rate)
	{
		if (isRight)
		{
			name += "_L";
		}
		if (rate < 0f)
		{
			rate = 1f;
		}
		this.rate = rate;
		baseAnimation = name;
		if (animationObj != null)
		{
			avatorCtrl.rate = rate;
			avatorCtrl.baseAnimation = name;
			avatorCtrl.playAnimation();
		}
	}
}
