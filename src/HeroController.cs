using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Cache;
using FennoDex.StateMachine;
using FennoDex.Util;
using com.model.bean.game.spec;
using com.model.thrift.game;

/// <summary>
/// A hero-shaped role (a hero, a king): the hero's data and table row, its active skill, an avatar
/// dressed by RoleAvatorController, and a HeroFSM that runs the states its subclass pushes.
/// </summary>
public class HeroController : RoleController
{
	private HeroFSM _fsm;

	public HeroController()
	{
	}

	public DHero data { get; set; }
	public IHero spec { get; set; }

	/// <summary>The table row of the hero's active skill.</summary>
	public ISkill ActiveSkillSpec { get; set; }

	public GameObject avator { get; set; }

	/// <summary>A sound to play on the avatar once it is built; none when null.</summary>
	public string toBePlaySound { get; set; }

	/// <summary>The hero's gift: which skill ball ("ball-" + gift) it carries on its avatar.</summary>
	public string giftType
	{
		get { return spec.Gift; }
	}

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

	protected void Start()
	{
		myTrans = transform;
	}

	/// <summary>Takes the hero's data and looks up its table row and active skill.</summary>
	public virtual void setData(object data)
	{
		this.data = data as DHero;
		spec = FennoDexApplication.getSpecItem<IHero>(this.data.RefId);
		ActiveSkillSpec = FennoDexApplication.getSpecItem<ISkill>(spec.ActiveSkill);
		curScene = FennoDexApplication.Instance.Variables["current_scene"] as string;
	}

	/// <summary>
	/// The hero's battle, extend and element properties from its data (level, star, equipment,
	/// fetters, titles); the battle starts at full values and with no buff changes.
	/// </summary>
	public void calculateProperty()
	{
		battleProperty = LuaUtil.getBattleAttribute(data);
		curBattle = (float[])battleProperty.Clone();
		percentBattle = new float[battleProperty.Length];
		fixedBattle = new float[battleProperty.Length];
		float[] extend = LuaUtil.getExtendAttribute(data);
		extend.CopyTo(extendProperty, 0);
		elementProperty = LuaUtil.getElementAttribute(data);
		percentElement = new float[elementProperty.Length];
		fixedElement = new float[elementProperty.Length];
	}

	/// <summary>
	/// Builds the hero's avatar from the cache while in view: the "RA" figure dressed with the
	/// parts of its equipment and its face, facing its way, playing its base animation, and
	/// passing its animation events to the current state.
	/// </summary>
	protected override void onReload()
	{
		if (avator == null)
		{
			avator = CacheManager.loadGameObject("Global", "RA");
			avatorCtrl = avator.GetComponent<RoleAvatorController>();
			avatorCtrl.baseAnimation = baseAnimation;
			avatorCtrl.rate = rate;
			LuaUtil.initGameObject(avator, transform, "RA");
			avatorCtrl.exchangeLayer(avator, gameObject.layer);
			avatorCtrl.animationCallback = handleAnimationEvent;

			List<string> parts = new List<string>();
			if (data != null && data.Equip != null)
			{
				foreach (DEquip equip in data.Equip)
				{
					addParts(parts, FennoDexApplication.getSpecItem<IEquip>(equip.RefId).ElementId);
				}
			}
			addParts(parts, spec.Face);
			avatorCtrl.updateRoleAvator(parts);
			animationObj = avatorCtrl.getAnimationObject();
			if (isRight)
			{
				avatorCtrl.turnRightImpl();
			}
			else
			{
				avatorCtrl.turnLeftImpl();
			}
		}
		Loaded = true;
	}

	private static void addParts(List<string> parts, string[] ids)
	{
		foreach (string id in ids)
		{
			if (!id.Equals(string.Empty) && !id.Equals("null"))
			{
				parts.Add(id);
			}
		}
	}

	protected override void onUnload()
	{
		if (avator != null)
		{
			CacheManager.unloadGameObject("Global", "RA", avator);
			avator = null;
			avatorCtrl = null;
			animationObj = null;
		}
		Loaded = false;
	}

	private void handleAnimationEvent(string eve)
	{
		HeroState state = fsm.getCurState() as HeroState;
		if (state != null)
		{
			state.handleAnimationEvent(eve);
		}
	}

	/// <summary>
	/// Shows the dust the hero kicks up as it starts to run, under its feet (the avatar's "ae-3"
	/// anchor); it goes with the hero's object.
	/// </summary>
	public void playRunSmoke()
	{
		if (avatorCtrl == null)
		{
			return;
		}
		GameObject smoke = CacheManager.loadGameObject("Global", "RunSmoke");
		LuaUtil.initGameObject(smoke, avatorCtrl.getComponent("ae-3").transform, "RunSmoke");
	}

	/// <summary>
	/// The hero has left the scene: its avatar goes back to the cache before its object is
	/// destroyed.
	/// </summary>
	public void disAppearFinish()
	{
		onUnload();
	}

	public override void popState(string name)
	{
		fsm.popState(name);
	}

	public override State getCurState()
	{
		return fsm.getCurState();
	}

	public override void clearState()
	{
		fsm.clearState();
	}

	public override void run()
	{
		fsm.run();
	}
}
