/*
 * Drives one battle monster. setData copies its spec's battle and extend properties, scales them
 * by the guardian tech level, and then rescales current HP according to the battle type. A
 * MonsterFSM, created on first use, runs its behaviour states, which pushState builds by name and
 * queues. Incoming hits pass through the monster's buffs, and then modifyBattleProperty clamps the
 * change, adds to the damage total and shows a floating number title. onReload and onUnload load
 * the avatar model from CacheManager and return it; setData must run before any hit, since it
 * fills curScene and the property arrays.
 */
using UnityEngine;
using System.Collections.Generic;

using FennoDex.StateMachine;
using FennoDex.Cache;
using FennoDex.Util;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;

public class MonsterController : RoleController
{
	/// <summary>
	/// Backing field for fsm; it stays null until the getter first creates the machine.
	/// </summary>
	protected MonsterFSM _fsm = null;
	
	public MonsterController() : base()
	{
	}

	public 	IMonster data { get; set;}
	public int beContinuedCritical { get; set;}

	/// <summary>
	/// True only when beContinuedCritical is exactly 2.
	/// </summary>
	public bool isExchangeTarget {
		get {
			return beContinuedCritical == 2 ;
		}
	}

	public bool 	isSkilling { get; set;}
	public int	skillIdx { get; private set;}
	
	public bool hong {get;set;}
	public bool skillWait { get; set;}
	
	public bool isScilence {get;set;}
	public bool isRevBlood { get; set; }

	/// <summary>
	/// Creates the MonsterFSM on first access and points its ctrl back at this controller, so every
	/// caller shares the same machine.
	/// </summary>
	protected MonsterFSM fsm {
		get { 
			if(_fsm == null) {
				_fsm = new MonsterFSM();
				_fsm.ctrl = this;
			}
			return _fsm;
		}
		set {
			_fsm = value;
		}
	}
	
	public GameObject avator { get; set; }
	public IMonster spec { get; set; }
	
	public int attackTimes
	{
		get; set;
	}

	public string curScene
	{
		get; set;
	}

	protected void Start() {
		myTrans = transform;
	}

	/// <summary>
	/// Fills both data and spec from the argument, reads current_scene into curScene, then derives
	/// the base and current battle values and the extend properties.
	/// </summary>
	public virtual void setData(object data) {

		this.data = spec = data as IMonster;

		curScene = FennoDexApplication.Instance.Variables["current_scene"] as string;

		// One multiplier per battle property, all zero unless a guardian tech entry is found; only
		// slots 0 to 2 (power, defend, HP) are ever set.
		float[] techLevel = new float[spec.BattleProperty.Length];
		if (FennoDexApplication.Instance.Variables.ContainsKey("GuardianTechLevel"))
		{
			string guardianTechLevel = (string)FennoDexApplication.Instance.Variables["GuardianTechLevel"];
			var guardianTech = FennoDexApplication.getSpecItem<IGuardianTech>(guardianTechLevel);
			if (guardianTech != null)
			{
				techLevel[0] = guardianTech.MonsterPower;
				techLevel[1] = guardianTech.MonsterDefend;
				techLevel[2] = guardianTech.MonsterHp;
			}
		}

		int[] mbp = spec.BattleProperty;

		// Each base value is scaled by (1 + tech level): a base of 200 with MonsterHp 0.25 gives
		// 250, stored as both the maximum and the current value.
		for (int i = 0; i < mbp.Length; ++ i) {
			float p = mbp[i] * (1 + techLevel[i]);
			this.battleProperty[i] = p;
			this.curBattle[i] = p;
		}

		// Only current HP (index 2) is rescaled per battle type; battleProperty[2] keeps the
		// tech-scaled maximum that later healing clamps to.
		if (ctrlRoot is BattleController)
		{
			var battleController = ctrlRoot as BattleController;

			if (battleController.battleType == BattleType.BT_PVE_GUILDBATTLE_NPC)
			{
				var point = FennoDexApplication.Instance.Variables["selectPoint"] as DGuildBattleStrongPoint;
				// Scales current HP by the strong point's NpcHp relative to the spec's unscaled
				// base HP, not the tech-scaled value.
				curBattle[2] *= (float)(point.NpcHp / spec.BattleProperty[2]);
			}
			else if (battleController.battleType == BattleType.BT_PVE_WORLD)
			{
				var city = FennoDexApplication.Instance.Variables["DCity"] as DCity;

				// A per-city HP multiplier keyed by monster id; monsters absent from the map keep
				// their value.
				if (city.MonsterHpMap != null && city.MonsterHpMap.ContainsKey(spec.Id))
				{
					curBattle[2] *= (float)city.MonsterHpMap[spec.Id];
				}
			}
			else if (battleController.battleType == BattleType.BT_PVE_WILD)
			{
				var fcity = FennoDexApplication.Instance.Variables["DFoodCity"] as DFoodCity;

				curBattle[2] *= (float)fcity.WildMonsterHpPercent;
			}
		}

		// Extend properties are copied as they are, with no tech scaling.
		float[] mextp = spec.ExtendProperty;
		
		for (int i = 0; i < mextp.Length; ++ i) {
			float p = mextp[i];
			this.extendProperty[i] = p;
		}
	}
	
	/// <summary>
	/// Composite names push several states and pass immediate only on the last push, ignoring the
	/// caller's immediate flag. MOVE_ATTACK needs target and position in param. CHASE_ATTACK
	/// accepts a null param but otherwise reads newSpeed.
	/// </summary>
	public override void pushState(string name, Dictionary<string, object> param, bool immediate) {
		MonsterState state = null;

		if (name.Equals("MOVE_ATTACK")) {
			state = new MonsterAttackState();
			state.param.Add("target", param["target"]);
			fsm.pushState(state, false);
			
			state = new MonsterAttackWaitState();
			fsm.pushState(state, false);
			
			state = new MonsterMoveState();
			state.param.Add("position", param["position"]);
			fsm.pushState(state, true);
		}
		else if (name.Equals("CHASE_ATTACK")) {
			state = new MonsterAttackState();
			fsm.pushState(state, false);
			state = new MonsterAttackWaitState();
			fsm.pushState(state, false);

			state = new MonsterChaseState();
			if (param != null) {
				state.param.Add("newSpeed", param["newSpeed"]);
			}
			else {
				state.param.Clear();
			}
			fsm.pushState(state, true);
		}
		else {
			// Every other name maps to a single state, with SKILL1 giving MonsterOTAnimatorState
			// and Begin giving MonsterToBeginState; an unknown name returns without pushing
			// anything.
			switch(name)
			{
			case "NORMAL":
				state = new MonsterNormalState();
				break;
			case "ATTACK":
				state = new MonsterAttackState();
				break;
			case "DIE":
				state = new MonsterDieState();
				break;
			case "DIZZINESS":
				state = new MonsterDizzinessState();
				break;
			case "MOVE_REPEAT":
				state = new MonsterMoveRepeatState();
				break;
			case "MOVE":
				state = new MonsterMoveState();
				break;
			case "SKILL":
				state = new MonsterSkillState();
				break;
			case "SKILL1":
				state = new MonsterOTAnimatorState();
				break;
			case "CHASE":
				state = new MonsterChaseState();
				break;
			case "ATTACK_WAIT":
				state = new MonsterAttackWaitState();
				break;
			case "OT":
				state = new MonsterOTState();
				break;
			case "Begin":
				state = new MonsterToBeginState();
				break;
			default:
				return;
			}
			if (param != null) {
				// All entries of param are copied into the new state's param before it is pushed.
				foreach(string key in param.Keys) {
					state.param.Add(key, param[key]);
				}
			}	
			fsm.pushState(state, immediate);
		}
	}

	public override void run()
	{
		if(fsm != null) {
			fsm.run();
		}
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

	/// <summary>
	/// Property types are 1-based, so type 3 reads index 2 (HP). The result is base × (1 + percent
	/// bonus) + fixed bonus, e.g. 100 × (1 + 0.2) + 5 = 125.
	/// </summary>
	public override float getBattleProperty(int type)
	{
		return battleProperty[type - 1] * (1 + percentBattle[type - 1]) + fixedBattle[type - 1];
	}

	/// <summary>
	/// Monsters have no element properties, so every type gives 0.
	/// </summary>
	public override float getElementProperty(int type)
	{
		return 0.0f;
	}
	
	/// <summary>
	/// Same 1-based base × (1 + percent) + fixed formula as getBattleProperty, over the extend
	/// arrays.
	/// </summary>
	public override float getExtendProperty(int type)
	{
		return extendProperty[type - 1] * (1 + percentExtend[type - 1]) + fixedExtend[type - 1];
	}

	/// <summary>
	/// Adds val to the current value of a 1-based property, clamps the result to [0, maximum] and
	/// reduces val by the clamped part, so val ends as the change really applied; e.g. HP 30 of 100
	/// hit by -50 ends at 0 with val -30.
	/// </summary>
	public override void modifyBattleProperty(int propertyType, float val, bool critical) {
		FennoDex.Log.Logger.d("----------- ModifyBattleProperty ------------");
		FennoDex.Log.Logger.d("BeHiter is " + spec.Id);
		FennoDex.Log.Logger.d("Property type is " + propertyType.ToString());
		FennoDex.Log.Logger.d("Value is " + val.ToString());
		FennoDex.Log.Logger.d("Critical is " + critical.ToString());
		FennoDex.Log.Logger.d("----------- ModifyBattleProperty ------------");

		// nv holds the requested change before clamping, truncated to int, and it is what the
		// title shows: in the example above the title reads 50 while HP fell by 30.
		int nv = (int)val;
		
		curBattle[propertyType - 1] += val;
		if(curBattle[propertyType - 1] < 0) {
			val -= curBattle[propertyType - 1];
			curBattle[propertyType - 1] = 0;
		}
		else if(curBattle[propertyType - 1] > this.battleProperty[propertyType - 1]) {
			val -= curBattle[propertyType - 1] - this.battleProperty[propertyType - 1];
			curBattle[propertyType - 1] = this.battleProperty[propertyType - 1];
		}

		// Only HP losses (index 2) add to damage, using the clamped amount.
		if (propertyType - 1 == 2 && val < 0)
		{
			damage += -val;
		}
		
		// A title appears only with a loaded avatar and a change larger than 0.001 in either
		// direction.
		if(avatorCtrl != null && (val < -0.001f || val > 0.001f)) {
			Transform defaultLabel = avatorCtrl.getComponent("ae-5").transform;

			GameObject effectTitle = CacheManager.loadGameObject("Global", "EffectTitle");

			// The anchor point is picked by index, which beHitImpl copies from the attacking hero,
			// as long as no skill, buff or heal flag is set; the index 6 branch is taken even
			// while isRevBlood is set.
			if (!isRevBlood && !isSkills && !isBuff && index == 1)
			{
				Transform label = avatorCtrl.getComponent("ae-8").transform;

				LuaUtil.initGameObject(effectTitle, label, "EffectTitle");
			}
			else if (!isRevBlood && !isSkills && !isBuff && index == 2)
			{
				Transform label = avatorCtrl.getComponent("ae-11").transform;
				
				LuaUtil.initGameObject(effectTitle, label, "EffectTitle");
			}
			else if (!isRevBlood && !isSkills && !isBuff && index == 3)
			{
				Transform label = avatorCtrl.getComponent("ae-9").transform;

				LuaUtil.initGameObject(effectTitle, label, "EffectTitle");
			}
			else if (!isRevBlood && !isSkills && !isBuff && index == 4)
			{
				Transform label = avatorCtrl.getComponent("ae-10").transform;
				
				LuaUtil.initGameObject(effectTitle, label, "EffectTitle");
			}
			else if (!isRevBlood && !isSkills && !isBuff && index == 5)
			{
				Transform label = avatorCtrl.getComponent("ae-7").transform;
				
				LuaUtil.initGameObject(effectTitle, label, "EffectTitle");
			}
			else if (!isSkills && !isBuff && index == 6)
			{
				Transform label = avatorCtrl.getComponent("ae-6").transform;
				
				LuaUtil.initGameObject(effectTitle, label, "EffectTitle");
			}
			else if (!isRevBlood && !isSkills && !isBuff && index == 7)
			{
				Transform label = avatorCtrl.getComponent("ae-12").transform;
				
				LuaUtil.initGameObject(effectTitle, label, "EffectTitle");
			}
			else if (!isRevBlood && !isSkills && !isBuff && index == 8)
			{
				Transform label = avatorCtrl.getComponent("ae-13").transform;
				
				LuaUtil.initGameObject(effectTitle, label, "EffectTitle");
			}
			else if (!isRevBlood && !isSkills && !isBuff && index == 9)
			{
				Transform label = avatorCtrl.getComponent("ae-5").transform;
				
				LuaUtil.initGameObject(effectTitle, label, "EffectTitle");
			}
			else if (isRevBlood && !isSkills && !isBuff)
			{
				Transform label = avatorCtrl.getComponent("ae-12").transform;

				LuaUtil.initGameObject(effectTitle, label, "EffectTitle");

				isRevBlood = false;
			}
			else
			{
				LuaUtil.initGameObject(effectTitle, defaultLabel, "EffectTitle");
				isSkills = false;
				isBuff = false;
			}

			effectTitle.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);

			// Right-side monsters place the title at z 0.6, others at -0.6.
			if(this.isRight) {
				effectTitle.transform.localPosition = new Vector3(0, 0, 0.6f);
			}
			else {
				effectTitle.transform.localPosition = new Vector3(0, 0, -0.6f);
			}
			
			EffectTitleController effectTitleCtrl = effectTitle.GetComponent<EffectTitleController>();

			if(nv < 0) {
				nv *= -1;
			}

			// Gains use the lv prefix; losses use hong at full scale when critical, otherwise
			// huang.
			if(val > 0) {
				effectTitleCtrl.Prefix = "lv";
			}
			else if(critical) {
				effectTitleCtrl.Prefix = "hong";
				effectTitle.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			else {
				effectTitleCtrl.Prefix = "huang";
			}

			effectTitleCtrl.Title = nv.ToString();
		}
	}

	/// <summary>
	/// A hit lands only while current HP is above 0, or always in the Home scene. Each buff in turn
	/// may rewrite value, and the avatar shakes from the attacker's position before beHitImpl
	/// applies the hit.
	/// </summary>
	public override void beHit(IPropertyObject attacker, float value, bool critical, AttackType attackType) {
		if (curBattle[2] > 0 || curScene.Equals("Home"))
		{
			for (int i = 0; i < buffTable.Count; ++i)
			{
				BuffController buffCtrl = buffTable[i];

				value = buffCtrl.modifyAffectValue(attacker, value, attackType);
			}

			RoleController attackerCtrl = attacker as RoleController;

			if (avatorCtrl != null)
			{
				avatorCtrl.shake(attackerCtrl.transform.position);
			}

			beHitImpl(attacker, value, critical);
		}
	}

	/// <summary>
	/// value is added to HP, so damage arrives as a negative number. A hero attacker goes through
	/// hurt, which can kill the monster; its index is then recorded and onBeAttacked is raised. Any
	/// other attacker only changes HP, so it never pushes DIE here.
	/// </summary>
	public override void beHitImpl(IPropertyObject attacker, float value, bool critical) {
		if (curBattle[2] > 0 || curScene.Equals("Home"))
		{
			if (attacker is HeroController)
			{
				HeroController heroCtrl = attacker as HeroController;

				int jobType = heroCtrl.spec.Job;

				hurt(value, jobType, critical);

				index = heroCtrl.index;

				onBeAttacked(this, attacker as RoleController);
			}
			else
			{
				MonsterController monsterCtrl = attacker as MonsterController;

				modifyBattleProperty(3, value, critical);
			}
		}
	}

	/// <summary>
	/// Job 1 sets isPhysics and job 2 sets isSpells before the HP change. Outside Home, reaching 0
	/// HP pushes DIE immediately and then raises onBeKilled, so in Home the monster never dies.
	/// </summary>
	private void hurt(float hurt, int type, bool critical)
	{
		if (type == 1)
		{
			this.isPhysics = true;
		}
		else if (type == 2)
		{
			this.isSpells = true;
		}

		modifyBattleProperty(3, hurt, critical);

		if (!curScene.Equals("Home") && curBattle[2] <= 0)
		{
			pushState("DIE", null, true);

			onBeKilled();
		}
	}

	/// <summary>
	/// Loads the avatar only when none is held: spec.Type names both the cache group and the
	/// object. The text after the first '-' is parsed as the model number (e.g. a Type of M-12
	/// gives 12), and with no '-' the whole Type is parsed.
	/// </summary>
	protected override void onReload()
	{
		if(avator == null) {
			avator = CacheManager.loadGameObject(spec.Type, spec.Type);
			avatorCtrl = avator.GetComponent<RoleAvatorController>();

			if (spec == null)
			{
				avatorCtrl.updateMonsterAvator(1, 2);
			}
			else
			{
				string avatorName = spec.Type;
				
				int beginLoc = avatorName.IndexOf("-");
				
				avatorName = avatorName.Substring(beginLoc + 1);

				avatorCtrl.updateMonsterAvator(int.Parse(avatorName), spec.Idx);
			}

			// Shares the animation settings with the avatar, attaches it under this transform,
			// matches its layer and routes its animation events to handleAnimationEvent.
			avatorCtrl.baseAnimation = baseAnimation;

			avatorCtrl.rate = rate;

			LuaUtil.initGameObject(avator, transform, spec.Type);

			avatorCtrl.exchangeLayer(avator, gameObject.layer);

			avatorCtrl.animationCallback = new RoleAvatorController.CALLBACK(handleAnimationEvent);
			
			animationObj = avatorCtrl.getAnimationObject();

			if(this.isRight) {
				avatorCtrl.turnRightImpl();
			}
			else {
				avatorCtrl.turnLeftImpl();
			}
		}
		
		// Loaded is set even when the avatar already existed.
		Loaded = true;
	}

	/// <summary>
	/// Returns the avatar to the cache and drops every reference to it, so the next onReload loads
	/// it again.
	/// </summary>
	protected override void onUnload()
	{
		if(avator != null) {
			CacheManager.unloadGameObject(spec.Type, spec.Type, avator);
			avator = null;
			avatorCtrl = null;
			animationObj = null;
		}
		
		Loaded = false;
	}
	
	/// <summary>
	/// Passes an avatar animation event to the current state, but only if that state is a
	/// MonsterState.
	/// </summary>
	private void handleAnimationEvent(string eve) {
		MonsterState state = fsm.getCurState() as MonsterState;
		if(state != null) {
			state.handleAnimationEvent(eve);
		}
	}
	
	public void unload()
	{
		onUnload();
	}

	// The id the next buff attached gets.
	private int buffIdSeed;

	/// <summary>
	/// Buffs with the same spec id replace one another rather than stack. Matches are gathered
	/// first and destroyed afterwards, so buffTable is not being iterated while destroy runs. A new
	/// controller is then built for the spec's effect type.
	/// </summary>
	public override void attachBuff(IBuff buffSpec, int lv, RoleController origCtrl, bool isActive, int consumeBubbleNum, float extraParam = 0f)
	{
		List<BuffController> removeList = new List<BuffController>();

		foreach (BuffController buff in this.buffTable)
		{
			if (buff.buffSpec.Id.Equals(buffSpec.Id))
			{
				removeList.Add(buff);
			}
		}

		foreach (BuffController buffCtrl in removeList)
		{
			buffCtrl.destroy();
		}

		int buffType = buffSpec.EffectType;

		BuffController buffController = BuffFactory.GetBuffController(buffType);
		LuaUtil.initGameObject(buffController.gameObject, this.transform, "BE-" + buffType);

		buffController.buffSpec = buffSpec;
		buffController.targetCtrl = this;
		buffController.origCtrl = origCtrl;
		buffController.lv = lv;
		// Each buff gets an id of its own: the list count would repeat after removals, and a buff
		// ending would then make onRemoveBuff drop another buff still running.
		buffController.id = buffIdSeed++;
		buffController.consumeBubbleNum = consumeBubbleNum;
		buffController.extraParam = extraParam;

		// An inactive buff is configured but never added to buffTable, so beHit never consults it
		// and onRemoveBuff cannot find it.
		if (isActive)
		{
			this.buffTable.Add(buffController);
		}
	}

	/// <summary>
	/// Destroys from an array copy, so buffTable may change while the loop runs.
	/// </summary>
	public override void removeAllBuff()
	{
		BuffController[] buffControllerArr = this.buffTable.ToArray();

		foreach (BuffController buffCtrl in buffControllerArr)
		{
			buffCtrl.destroy();
		}
	}

	/// <summary>
	/// Removes the first buff with this id; an unknown id leaves the table unchanged.
	/// </summary>
	public override void onRemoveBuff(int id)
	{
		if (buffTable.Count < 1)
		{
			return;
		}

		for (int i = 0; i < buffTable.Count; ++i)
		{
			if (buffTable[i].id == id)
			{
				buffTable.RemoveAt(i);
				break;
			}
		}
	}

	/// <summary>
	/// Pushes SKILL immediately, with a fresh parameter dictionary.
	/// </summary>
	public void fireSkill()
	{
		Dictionary<string, object> skillParam = State.createParam();

		pushState("SKILL", skillParam, true);
	}

	/// <summary>
	/// Silence refuses the request with false, and a skill already running gives true. Otherwise
	/// idx is stored, skillWait is raised and the method returns false.
	/// </summary>
	public bool fireSkillPrepare(int idx)
	{
		if (isScilence)
		{
			return false;
		}

		if (isSkilling)
		{
			return true;
		}

		skillWait = true;

		skillIdx = idx;

		return isSkilling;
	}
}
