using UnityEngine;

/// <summary>
/// A hero-shaped role (a hero, a king): an avatar dressed by RoleAvatorController, facing left or
/// right, playing a base animation at a rate, and driven by a HeroFSM whose states it pushes.
/// </summary>
public class HeroController : RoleController
{
	private HeroFSM _fsm;

	public HeroController()
	{
	}

	public RoleAvatorController avatorCtrl { get; set; }

	public GameObject avator { get; set; }

	public bool isRight { get; set; }
	public string baseAnimation { get; set; }
	public float rate { get; set; }

	protected GameObject animationObj;

	/// <summary>
	/// Built on first use and bound to this controller, so states can reach it.
	/// </summary>
	protected HeroFSM fsm
	{
		get
		{
			if (_fsm == null)
			{
				_fsm = new HeroFSM();
				_fsm.ctrl = this;
			}
			return _fsm;
		}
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
