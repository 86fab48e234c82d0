/*
 * Runs a hero in battle. It turns named state requests into state-machine states, computes attack
 * and skill values, applies clamped changes to battle properties, and handles buffs, bars,
 * revival, regeneration and cooldown. A hit goes from beHit through each buff's modifyAffectValue
 * to beHitImpl, hurt and modifyBattleProperty, and hurt pushes the die state once curBattle[2]
 * reaches zero. curBattle and battleProperty are indexed by property type minus one, so type 3 is
 * the slot shown on hpBarCtrl and type 4 the slot shown on mpBarCtrl.
 */
using UnityEngine;
using System.Collections.Generic;

using FennoDex.StateMachine;
using FennoDex.Util;
using FennoDex.Cache;
using FennoDex.Application;
using FennoDex.Resource;

using LitJson;

using com.model.bean.game;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class BattleHeroController : HeroController {
	
	/// <summary>
	/// Running total of MP lost: modifyBattleProperty adds the negated, clamped change to property
	/// 4, so spending raises it and regaining lowers it.
	/// </summary>
	public double consumMp {get;set;}
	
	public GameObject battleHerobubbleGameObject {get;set;}
	
	public GameObject roleEffects;
	
	public GameObject scarePrefab;
	
	public GameObject battleHeroBubblePrefab;
	
	public GameObject hpPrefab;
	
	public GameObject mpPrefab;
	
	public GameObject singPrefab;
	
	public GameObject lowMpPrefab;
	
	public GameObject shadowPrefab;
	
	public RenderTexture headTex {get;private set;}
	
	public Transform leftMonsterAttackTrans;
	
	public Transform rightMonsterAttackTrans;
	
	public tk2dUIProgressBar mpBarCtrl {
		get;
		set;
	}
	
	public Dictionary<string, object> ISkill {
		get;
		set;
	}
	
	public Dictionary<string, object> IBuff {
		get;
		set;
	}
	
	public tk2dUIProgressBar hpBarCtrl {
		get;
		set;
	}
	
	public bool isHeroMove {get;set;}
	
	public bool isEnemy {get;set;}
	
	public bool isCD {get;set;}
	
	public bool isOnWall {get;set;}
	
	public bool isCycleSkillReady {get;set;}
	
	private BattleController battleCtrl;
	
	public UIBattleSkillItemController skillItemCtrl {get;set;}
	
	/// <summary>
	/// Share of the active-skill cooldown still left, from 1 down to 0: with Cd 10 and timer 2.5 it
	/// is 0.75.
	/// </summary>
	public float cdValue {get;private set;}
	
	private float timer;
	
	private float recoveryTimer = 0;

	public float[] bubbleOddsAddition {get;set;}

	/// <summary>
	/// ctrlRoot must be a BattleController here, or battleCtrl stays null and the unchecked uses in
	/// Update, beHit and modifyBattleProperty fail.
	/// </summary>
	protected void Start() {
		base.Start();
		battleCtrl = ctrlRoot as BattleController;
		bubbleOddsAddition = new float[3];
	}
	
	/// <summary>
	/// Each compound request pushes an attack state, then an attack-wait state, then a movement
	/// state, and only the last push is immediate; every other name pushes a single state.
	/// </summary>
	public override void pushState(string name, Dictionary<string, object> param, bool immediate) {
		
		HeroState state = null;
		
		if(name.Equals("MOVE_ATTACK")) {
			state = new BattleHeroAttackState();
			fsm.pushState(state, false);
			
			state = new BattleHeroAttackWaitState();
			fsm.pushState(state, false);
			
			state = new HeroRunState();
			// MOVE_ATTACK needs a non-null param holding "position", because this read comes
			// before the null check below.
			state.param.Add("position", param["position"]);
			if(param != null && param.ContainsKey("newSpeed")) {
				state.param.Add("newSpeed", param["newSpeed"]);
			}
			fsm.pushState(state, true);
			return;
		}
		
		if(name.Equals("CHASE_ATTACK")) {
			state = new BattleHeroAttackState();
			fsm.pushState(state, false);
			
			state = new BattleHeroAttackWaitState();
			fsm.pushState(state, false);
			
			state = new BattleHeroChaseState();
			if(param != null && param.ContainsKey("newSpeed")) {
				state.param.Add("newSpeed", param["newSpeed"]);
			}
			fsm.pushState(state, true);
			return;
		}
		
		// Names are matched exactly, including the mixed-case "Victory"; an unknown name returns
		// without pushing anything.
		switch(name) {
			case "NORMAL":
				state = new BattleHeroNormalState();
				break;
			case "ATTACK":
				state = new BattleHeroAttackState();
				break;
			case "DIE":
				state = new BattleHeroDieState();
				break;
			case "DIZZINESS":
				state = new BattleHeroDizzinessState();
				break;
			case "MOVE":
				state = new BattleHeroMoveState();
				break;
			case "RUN":
				state = new BattleHeroRunState();
				break;
			case "SKILL":
				state = new BattleHeroSkillState();
				break;
			case "ATTACK_WAIT":
				state = new BattleHeroAttackWaitState();
				break;
			case "SING":
				state = new BattleHeroSingState();
				break;
			case "CHASE":
				state = new BattleHeroChaseState();
				break;
			case "SCARE":
				state = new BattleHeroScareState();
				break;
			case "BEATTACKED":
				state = new BattleHeroBeAttackedState();
				break;
			case "Victory":
				state = new BattleHeroVictoryState();
				break;
			case "CYCLE_SKILL":
				state = new BattleHeroCycleSkillState();
				break;
			default:
				return;
		}
			
		if(param != null) {
			foreach(string key in param.Keys) {
				state.param.Add(key, param[key]);
			}
		}
		fsm.pushState(state, immediate);

	}
	
	/// <summary>
	/// Returns the avatar to the "Global" cache under its own name and drops every reference to it;
	/// Loaded becomes true even when there was no avatar.
	/// </summary>
	public void dead() {
		if (avator != null){
            CacheManager.unloadGameObject("Global", avator.name, avator);
			avator = null;
			avatorCtrl = null;
			animationObj = null;
		}
			
		Loaded = true;
	}
	
	/// <summary>
	/// Acts only when the current state name contains "DIE". It pops that state, rebuilds the bars
	/// through onReload and refills HP and MP to getBattleProperty(3) and (4). It then shows the
	/// revival effect and sends the hero to chase the monster, so ctrlRoot must be a
	/// BattlePVEController.
	/// </summary>
	public void fuhuo() {
		if(getCurState().name.Contains("DIE")) {
			popState("DIE");
			this.onReload();
			base.gameObject.SetActive(true);
			curBattle[2] = getBattleProperty(3);
			curBattle[3] = getBattleProperty(4);

			if( null != mpBarCtrl )
				mpBarCtrl.Value = 1.0f;
			
			if( null != hpBarCtrl )
				hpBarCtrl.Value = 1.0f;
				
			transform.localPosition = transform.parent.InverseTransformPoint( transform.parent.position );
			medicaEffect("Medicine-fuhuo", "ae-3");
			BattlePVEController ctrl = ctrlRoot as BattlePVEController;
			curTargetCtrl = ctrl.monsterCtrl;
			chaseTargetTrans = ctrl.monsterCtrl.getMeleeAttackPos;
			this.pushState("CHASE_ATTACK", null, true);
		}
		
		Loaded = true;
	}
	
	public void medicaEffect(string effectName, string anchorName) {
		Object obj = ResourceManager.Instance.loadFromBundle("Battle", effectName);
		Transform anchor = avatorCtrl.getComponent(anchorName).transform;
		GameObject effect = Instantiate(obj) as GameObject;
		LuaUtil.initGameObject(effect, anchor, this.name);
		SkillEffectController ctrl = effect.GetComponent<SkillEffectController>();
		ctrl.play(false);
	}

	/// <summary>
	/// Job 3 yields a positive value of at least 1, and other jobs yield a negative value of at
	/// most -1; modifyBattleProperty adds the result, so its sign decides healing or damage. A crit
	/// happens when the roll b is at or under c, so a c of 0.25 gives about one chance in four.
	/// </summary>
	public override float battleHurtFormula(RoleController target, out bool isCritical) {
		float value = 0f;

		BattleController bc = ctrlRoot as BattleController;
		float b = Random.Range(0.0f, 1.0f);
		float c = 0f;
		if(spec.Job == 3) {
			c = getExtendProperty(1);
			if(b <= c) {
				isCritical = true;
			} else {
				isCritical = false;
			}
			
			if(isCritical) {
				value = getBattleProperty(1) * getExtendProperty(2) * (1.0f + getExtendProperty(5)) * getExtendProperty(7);
			} else {
				value = getBattleProperty(1) * (1.0f + getExtendProperty(5)) * getExtendProperty(7);
			}

			// When the GuardianTechLevel variable is set and its spec is found, PriestCure raises
			// the value: a base of 80 with PriestCure 0.2 becomes 96.
			float extension = 0;
			if(FennoDexApplication.Instance.Variables.ContainsKey("GuardianTechLevel"))
			{
				string Id = (string)FennoDexApplication.Instance.Variables["GuardianTechLevel"];
				IGuardianTech techSpec = FennoDexApplication.getSpecItem<IGuardianTech>(Id);
				if(techSpec != null)
				{
					extension = techSpec.PriestCure;
				}
			}
			value = value * (1+ extension);
			value = Mathf.CeilToInt(value);
			if(value <= 0) {
				value = 1f;
			}
			
		} else {
			// Example: property 1 of 100 against the target's property 2 of 40 gives B 60; with no
			// crit, E 1.1 and D 1, the value is -66. If B is negative the product turns positive
			// and is replaced by -1.
			float B = getBattleProperty(1) - target.getBattleProperty(2);
			
			float C = 1.0f;
			float D = 1.0f;
			float E = 1.0f + getExtendProperty(5) - target.getExtendProperty(6);
			
			c = getExtendProperty(1) - target.getExtendProperty(3);
			if(b <= c) {
				isCritical = true;
			} else {
				isCritical = false;
			}
			if(isCritical) {
				C = getExtendProperty(2) - target.getExtendProperty(4);
			}
			
			if(battleCtrl is BattlePVEController) {
				BattlePVEController bpvec = battleCtrl as BattlePVEController;
				int elementType = bpvec.elementType;
				// Element type 0 means no element factor; otherwise each point of difference moves
				// D by 1%, so 30 against 10 gives 1.2.
				if(elementType != 0) {
					D = 1.0f + (getElementProperty(elementType) - target.getElementProperty(elementType)) * 0.01f;
				}
			}
			
			value = -B * C * E * D;
			// CeilToInt rounds negatives toward zero, so -65.5 becomes -65.
			value = Mathf.CeilToInt(value);
			
			if(value >= 0) {
				value = -1f;
			}
		}

		return value;
	}
	
	/// <summary>
	/// The level stays 1 when data is null, or when an awaken skill is missing from spec.CycleSkill
	/// or has no AwakenSkillOpenLv entry at its position. MP skills apply their amount to the
	/// target's property 4 here and return 0, while other skills return the amount for the caller
	/// to apply.
	/// </summary>
	public override float skillHurtFormula (ISkill skillSpec, RoleController target, float hurtRate) {
		float hurt = 0f;
		int skillLevel = 1;

		if(data == null)
		{

		}
		else if( skillSpec.IsActive == (int) FennoDex.Config.ISkillIsActive.ACTIVE )
		{
			skillLevel = data.ActiveSkillLv;
		}
		else if( skillSpec.IsActive == (int) FennoDex.Config.ISkillIsActive.AWAKEN )
		{
			for(int i = 0; i < spec.CycleSkill.Length; ++i)
			{
				string skillId = spec.CycleSkill[i];
				if( skillSpec.Id.Equals( skillId ) )
				{
					if( i < data.AwakenSkillOpenLv.Count )
					{
						skillLevel = data.AwakenSkillOpenLv[i];
					}
					break;
				}
			}
		}

		if(skillSpec.AffectType == (int) FennoDex.Config.ISkillAffectType.MP) {
			float hurtMp = 0f;
			hurtMp += skillSpec.AffectValue + (skillLevel - 1) * skillSpec.ValueIncrease;
			hurtMp += skillSpec.AffectPercent * target.getBattleProperty(4);
			hurtMp += getBattleProperty(1) * skillSpec.PowerAffectRate;
			hurtMp *= hurtRate;
			
			target.modifyBattleProperty(4, hurtMp, false);
			
			Debug.Log("SkillHurtFormula: skill's id is " + skillSpec.Id + ", skill mp hurt is " + hurtMp.ToString());
		} else {
			// Example: AffectValue 50 at level 3 with ValueIncrease 10 gives 70; 0.1 of the
			// target's property 3 of 1000 adds 100; property 1 of 200 at PowerAffectRate 0.5 adds
			// 100; the total of 270 is then scaled by hurtRate.
			hurt += skillSpec.AffectValue + (skillLevel - 1) * skillSpec.ValueIncrease;
			hurt += skillSpec.AffectPercent * target.getBattleProperty(3);
			hurt += getBattleProperty(1) * skillSpec.PowerAffectRate;
			hurt *= hurtRate;
			
			Debug.Log("SkillHurtFormula: skill's id is " + skillSpec.Id + ", skill hurt is " + hurt.ToString());
		}
		
		return hurt;
	}

	/// <summary>
	/// Ignored until the battle starts. The sum is clamped to between 0 and battleProperty, and val
	/// is cut to the part actually applied: 30 of 100 with val -50 ends at 0 with val -30, and 90
	/// of 100 with val +30 ends at 100 with val +10.
	/// </summary>
	public override void modifyBattleProperty(int propertyType, float val, bool critical) {
		
		if(!battleCtrl.isStarted) {
			return;
		}
		
		// Keeps the requested amount from before clamping, so the floating number shows that
		// amount rather than the applied change.
		int left = (int)val;
		
		curBattle[propertyType - 1] += val;
		if(curBattle[propertyType - 1] < 0.0f) {
			val -= curBattle[propertyType - 1];
			curBattle[propertyType - 1] = 0f;
		} else if(curBattle[propertyType - 1] > battleProperty[propertyType - 1]) {
			val -= curBattle[propertyType -1] - battleProperty[propertyType - 1];
			curBattle[propertyType - 1] = battleProperty[propertyType - 1];
		}
		
		if(propertyType - 1 == 2) {
			damage += -val;
		}
		
		if(propertyType - 1 == 3) {
			consumMp += -val;
		}
		
		// Text and bar updates happen only when the applied change exceeds 0.001 either way, so a
		// hit on a hero already at 0 shows nothing.
		if(val < -0.001f || val > 0.001f) {
			// Property 3 gains use "lv" at 0.8 scale, critical losses use "hong" at full scale,
			// and other losses use "zi" at whatever scale the cached object already has.
			if(propertyType == 3) {
				Transform anchor = avatorCtrl.getComponent("ae-7").transform;
				GameObject go = CacheManager.loadGameObject("Global", "EffectTitle");
				LuaUtil.initGameObject(go, anchor, "EffectTitle");
				EffectTitleController etc = go.GetComponent<EffectTitleController>();
				if(left < 0) {
					left *= -1;
				}
				if(val > 0.0f) {
					go.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
					etc.Prefix = "lv";
					etc.Title = left.ToString();
				} else {
					if(critical) {
						go.transform.localScale = new Vector3(1f, 1f, 1f);
						etc.Prefix = "hong";
						etc.Title = left.ToString();
					} else {
						etc.Prefix = "zi";
						etc.Title = left.ToString();
					}
				}
				
			} else if(propertyType == 4 && val > 0.0f && spec.Job != 1) {
				// Only MP gains on heroes whose job is not 1 show a number, with the "lan" prefix;
				// MP losses show none.
				Transform anchor = avatorCtrl.getComponent("ae-7").transform;
				GameObject go = CacheManager.loadGameObject("Global", "EffectTitle");
				LuaUtil.initGameObject(go, anchor, "EffectTitle");
				go.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
				
				EffectTitleController etc = go.GetComponent<EffectTitleController>();
				if(left < 0) {
					left = -1 * left;
				}
				etc.Prefix = "lan";
				etc.Title = left.ToString();
			}
			
			// Each bar shows current over maximum, and a zero maximum shows an empty bar instead
			// of dividing by zero.
			if(mpBarCtrl != null) {
				if(getBattleProperty(4) == 0.0f) {
					mpBarCtrl.Value = 0.0f;
				} else {
					mpBarCtrl.Value = curBattle[3] / getBattleProperty(4);
				}
			}
			
			if(hpBarCtrl != null) {
				if(getBattleProperty(3) == 0.0f) {
					hpBarCtrl.Value = 0.0f;
				} else {
					hpBarCtrl.Value = curBattle[2] / getBattleProperty(3);
				}
			}
		}
	}
	
	public override void foreGround() {
		isForeGround = true;
	}
	
	public override void backGround() {
		isForeGround = false;
	}
	
	/// <summary>
	/// Pauses the battle but switches this hero's animator to unscaled time and unpauses the hero,
	/// so the hero keeps animating through the skill; onEndSkill undoes each step and pauses the
	/// hero again if the battle is still paused.
	/// </summary>
	public void onStartSkill() {
		battleCtrl.pause(true);
		animationObj.GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
		pause(false);
		gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);
		
		Transform anchor = avatorCtrl.getComponent("ae-3").transform;
		Transform prepare = anchor.FindChild("skillPrepare");
		if(null != prepare) {
			Object.DestroyImmediate(prepare.gameObject);
		}
	}
	
	public void onEndSkill() {
		battleCtrl.pause(false);
		gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		animationObj.GetComponent<Animator>().updateMode = AnimatorUpdateMode.Normal;
		
		if(ctrlRoot != null && battleCtrl.isPause) {
			pause(true);
		}
	}
	
	/// <summary>
	/// Hits are dropped while the hero is dead, in victory or before the battle starts. Each buff,
	/// in table order, receives the value the previous buff returned.
	/// </summary>
	public override void beHit(IPropertyObject attacker, float value, bool critical, AttackType attackType) {
		
		if(getCurStateName().Equals("DIE")
		   || getCurStateName().Equals("Victory")) {
			return;
		}
		
		if(!battleCtrl.isStarted) {
			return;
		}
		
		for(int i = 0; i < buffTable.Count; ++i) {
			BuffController buffCtrl = buffTable[i];
			value = buffCtrl.modifyAffectValue(attacker, value, attackType);
		}
		
		this.beHitImpl(attacker, value, critical);
	}
	
	public override void beHitImpl(IPropertyObject attacker, float value, bool critical) {
		if(curBattle[2] > 0.0f && !getCurStateName().Equals("DIE")) {
			this.hurt(value, critical);
			this.onBeAttacked(this, attacker as RoleController);
		}
	}
	
	private void hurt(float hurt, bool critical) {
		// Floor rounds toward negative infinity, so a hit of -12.3 becomes -13.
		hurt = Mathf.Floor(hurt);
		modifyBattleProperty(3, hurt, critical);
		// Once HP reaches zero, the die state is pushed immediately and onBeKilled runs; later
		// hits stop at beHitImpl's checks.
		if(curBattle[2] <= 0.0f) {
			BattleHeroDieState state = new BattleHeroDieState();
			this.fsm.pushState(state, true);
			onBeKilled();
		}
	}
	
	public void generateHeadTexture() {
		headTex = UIHeroController.generateHeroHeadTexture(this.data, true, 35);

	}
	
	/// <summary>
	/// Job 1 gets an HP-only bar with icon "zs1"; other jobs get a combined MP and HP bar, with
	/// "fs1" for job 2 and "ms1" otherwise. Each bar starts at the current ratio, and a shadow goes
	/// on "ae-3"; heroes on the wall get none of these.
	/// </summary>
	protected override void onReload() {
		base.onReload();

		if(isOnWall) {
			return;
		}
		
		if(spec.Job == 1) {
			GameObject hp = Instantiate(hpPrefab) as GameObject;
			LuaUtil.initGameObject(hp, avatorCtrl.getComponent("ae-8").transform, "hp");
			hpBarCtrl = hp.transform.FindChild("ProgressBar").GetComponent<tk2dUIProgressBar>();
			if(getBattleProperty(3) == 0.0f) {
				hpBarCtrl.Value = 0.0f;
			} else {
				hpBarCtrl.Value = curBattle[2] / getBattleProperty(3);
			}
			tk2dSprite s3 = hp.transform.FindChild("renwuzhiye").FindChild("tubiao").GetComponent<tk2dSprite>();
			s3.SetSprite("zs1");
			TextMesh text = hp.transform.FindChild("renwudengji").FindChild("Text").GetComponent<TextMesh>();
			text.text = this.data.Level.ToString();
		} else {
			GameObject mp = Instantiate(mpPrefab) as GameObject;
			LuaUtil.initGameObject(mp, avatorCtrl.getComponent("ae-8").transform, "mp");
			
			mpBarCtrl = mp.transform.FindChild("ProgressBar").GetComponent<tk2dUIProgressBar>();
			hpBarCtrl = mp.transform.FindChild("ProgressBarxue").GetComponent<tk2dUIProgressBar>();
			
			if(getBattleProperty(4) == 0.0f) {
				mpBarCtrl.Value = 0.0f;
			} else {
				mpBarCtrl.Value = curBattle[3] / getBattleProperty(4);
			}
			
			if(getBattleProperty(3) == 0.0f) {
				hpBarCtrl.Value = 0.0f;
			} else {
				hpBarCtrl.Value = curBattle[2] / getBattleProperty(3);
			}
			
			tk2dSprite s = mp.transform.FindChild("renwuzhiye").FindChild("tubiao").GetComponent<tk2dSprite>();
			if(spec.Job == 2) {
				s.SetSprite("fs1");
			} else {
				s.SetSprite("ms1");
			}
			
			TextMesh text = mp.transform.FindChild("renwudengji").FindChild("Text").GetComponent<TextMesh>();
			text.text = this.data.Level.ToString();
		}
		
		GameObject shadow = Instantiate(shadowPrefab) as GameObject;
		LuaUtil.initGameObject(shadow, avatorCtrl.getComponent("ae-3").transform, "shadow");
		
	}
	
	protected override void onUnload() {
		if(headTex) {
			Destroy(headTex);
			headTex = null;
		}
		base.onUnload();
	}
	
	/// <summary>
	/// For each skill in the food's HeroBuff, attaches each of that skill's buffs at level 1 as
	/// active, with this hero as origin and one bubble consumed.
	/// </summary>
	public override void attachFood(string foodId) {
		IFood tempSpec = FennoDexApplication.getSpecItem<IFood>(foodId);
		if(tempSpec.HeroBuff != null) {
			foreach(string heroSkillId in tempSpec.HeroBuff) {
				ISkill heroSkillSpec = FennoDexApplication.getSpecItem<ISkill>(heroSkillId);
				if(heroSkillSpec != null) {
					foreach(string buffId in heroSkillSpec.BuffList) {
						IBuff buffSpec = FennoDexApplication.getSpecItem<IBuff>(buffId);
						if(buffSpec != null) {
							attachBuff(buffSpec, 1, this, true, 1);
						}
					}
				}
			}
		}
	}
	

	// The id the next buff attached gets.
	private int buffIdSeed;

	/// <summary>
	/// A new buff replaces every buff with the same spec id; the matches are gathered first because
	/// removing from buffTable inside its own foreach would throw. With isActive false, the buff is
	/// created but kept out of buffTable, so beHit skips it and removeAllBuff never destroys it.
	/// </summary>
	public override void attachBuff(IBuff buffSpec, int lv, RoleController origCtrl, bool isActive, int consumeBubbleNum, float extraParam = 0.0f) {
		List<BuffController> buffCtrlList = new List<BuffController>();
		foreach(BuffController buffCtrl in buffTable) {
			if(buffCtrl.buffSpec.Id.Equals(buffSpec.Id)) {
				buffCtrlList.Add(buffCtrl);
			}
		}
		foreach(BuffController buffCtrl in buffCtrlList) {
			buffTable.Remove(buffCtrl);
			buffCtrl.destroy();
		}
		
		int effectType = buffSpec.EffectType;
		BuffController newBuffCtrl = BuffFactory.GetBuffController(effectType);
		LuaUtil.initGameObject(newBuffCtrl.gameObject, transform, "BE-" + effectType.ToString());
		newBuffCtrl.buffSpec = buffSpec;
		newBuffCtrl.targetCtrl = this;
		newBuffCtrl.origCtrl = origCtrl;
		newBuffCtrl.lv = lv;
		// Each buff gets an id of its own: the table count would repeat after removals, and a buff
		// ending would then make onRemoveBuff drop another buff still running.
		newBuffCtrl.id = buffIdSeed++;
		newBuffCtrl.consumeBubbleNum = consumeBubbleNum;
		newBuffCtrl.extraParam = extraParam;
		
		if(isActive) {
			buffTable.Add(newBuffCtrl);
		}
		
	}
	
	/// <summary>
	/// Destroys the buffs from a snapshot array, so the loop is unaffected if buffTable changes
	/// meanwhile; the table itself is not cleared here.
	/// </summary>
	public override void removeAllBuff() {
		BuffController[] buffCtrlSet = buffTable.ToArray();
		for(int i = 0; i < buffCtrlSet.Length; ++i) {
			buffCtrlSet[i].destroy();
		}
	}
	
	public override void onRemoveBuff(int id) {
		if(buffTable.Count < 1)
		{
			return;
		}

		for(int i=0; i<buffTable.Count; ++i)
		{
			if(buffTable[i].id == id)
			{
				buffTable.RemoveAt(i);
				break;
			}
		}

	}
	
	public void battleBubble(string text) {
		Transform anchor = avatorCtrl.getComponent("ae-11").transform;
		battleHerobubbleGameObject = Instantiate(battleHeroBubblePrefab) as GameObject;
		LuaUtil.initGameObject(battleHerobubbleGameObject, anchor, base.name);
		HeroBubbleController bubble = battleHerobubbleGameObject.GetComponent<HeroBubbleController>();
		JsonData strConfig = FennoDexApplication.Instance.Config["string"] as JsonData;
		bubble.text = JsonUtil.getString(text);
	}
	
	/// <summary>
	/// Works on the given hero's "ae-9" anchor and adds a bar only when no "sing" child exists
	/// there, so repeated calls do not stack.
	/// </summary>
	public void attachSingBar(HeroController heroCtrl, float duration) {
		Transform temp = heroCtrl.avatorCtrl.getComponent("ae-9").transform.FindChild("sing");
		if(temp == null) {
			GameObject singBar = Instantiate(singPrefab) as GameObject;
			LuaUtil.initGameObject(singBar, heroCtrl.avatorCtrl.getComponent("ae-9").transform, "sing");
			AutoProgressBarController ctrl = singBar.GetComponent<AutoProgressBarController>();
			ctrl.LifeTime = duration;
			ctrl.start();
		}
	}
	
	public void clearSingBar() {
		Transform temp = avatorCtrl.getComponent("ae-9").transform.FindChild("sing");
		if(temp != null) {
			Object.Destroy(temp.gameObject);
		}
	}
	
	public void singCallback(HeroController heroCtrl) {
		
	}

	/// <summary>
	/// The state machine runs every frame, even before the battle starts, on the wall or while
	/// dead; only regeneration and cooldown are gated.
	/// </summary>
	private void Update() {
		
		fsm.run();
		
		if(!battleCtrl.isStarted) {
			return;
		}
		
		if(isOnWall) {
			return;
		}
		
		if(getCurStateName().Equals("DIE")) {
			return;
		}
		
		recoveryTimer += Time.deltaTime;
		if(recoveryTimer >= 5 && !getCurStateName().Equals("DIE")) {
			recoveryTimer = 0;
			// Every 5 seconds, property 5 is added to property 3 and property 6 to property 4 when
			// each is positive, with the same clamping and floating text as any other change.
			if(getBattleProperty(5) > 0f) {
				modifyBattleProperty(3, getBattleProperty(5), false);
			}
			if(getBattleProperty(6) > 0) {
				modifyBattleProperty(4, getBattleProperty(6), false);
			}
		}
		
		if(isCD) {
			timer += Time.deltaTime;
			if(timer >= ActiveSkillSpec.Cd) {
				timer = 0f;
				isCD = false;
				cdValue = 0;
				if(null != skillItemCtrl && !isEnemy) {
					skillItemCtrl.setSkillItem();
					skillItemCtrl.bar.value = 0f;
				}
			} else {
				cdValue = 1 - timer / ActiveSkillSpec.Cd;
				if(null != skillItemCtrl && !isEnemy) {
					skillItemCtrl.bar.value = cdValue;
				}
			}
		} else {
			cdValue = 0;
		}
	}
}
