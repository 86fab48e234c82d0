/*
 * Runs one monster in battle. It hands out attack positions to heroes, builds the avatar and
 * shadow from the spec, and works out hit and skill damage. Damage, property changes and buffs are
 * ignored until the BattleController captured in Start reports isStarted. Buffs are also ignored
 * while kuang is set. Update drives the state machine every frame, removes the shadow on death,
 * and applies HP and MP regeneration every five seconds of battle time.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.StateMachine;
using FennoDex.Util;
using com.model.bean.game.spec;

public class BattleMonsterController : MonsterController {
	
	/*
		怪物攻击时根据职业从以下列表中依次取出一个Transform作为攻击位置.
	*/
    public List<Transform> meleeAttackPosList;
    public List<Transform> remoteAttackPosList;
	
	/*
		这两个是复制列表时创建的临时列表, 每次提取其中一个值使用, 当提取完毕时, 再从对应的原始列表中重新赋值回来.
	*/
	private List<Transform>  meleeAttackPosTempList = new List<Transform> ();
	private List<Transform>  remoteAttackPosTempList = new List<Transform> ();
		
    public GameObject shadowPrefab;
    private GameObject shadow;
		
    private float recoveryTimer = 0;
	
	private BattleController battleCtrl;

    /// <summary>
    /// Loads the prefab from the bundle again on every read, with no cached instance.
    /// </summary>
    public GameObject kuangBao {
        get {
			GameObject obj = FennoDex.Resource.ResourceManager.Instance.loadFromBundle("me-5", "me-5.prefab") as GameObject;
			return obj;
        }
    }

    public Transform attackTrans;
    public Transform leftOTAttackPos;
    public Transform rightOTAttackPos;

    /// <summary>
    /// Hands out positions in turn: with [A, B, C] it returns A, B, C, then refills and returns A
    /// again. An empty meleeAttackPosList makes the [0] read throw ArgumentOutOfRangeException.
    /// </summary>
    public Transform getMeleeAttackPos {
        get {
            if (meleeAttackPosTempList.Count == 0) {
                foreach (Transform tf in meleeAttackPosList) {
                    meleeAttackPosTempList.Add(tf);
                }
            }
            Transform t = meleeAttackPosTempList[0];
            meleeAttackPosTempList.RemoveAt(0);
            return t;
        }
    }

    /// <summary>
    /// Same rotation as the melee getter, over remoteAttackPosList.
    /// </summary>
    public Transform getRemoteAttackPos {
        get { 
            if(remoteAttackPosTempList.Count == 0) {
                foreach(Transform tf in remoteAttackPosList) {
                    remoteAttackPosTempList.Add(tf);
                }
            }
            Transform t = remoteAttackPosTempList[0];
            remoteAttackPosTempList.RemoveAt(0);
            return t;
        }
    }

    public Transform ChaseTargetTrans { get; set; }
    public bool kuang { get; set; }
		
	/// <summary>
	/// Stores the battle controller that modifyBattleProperty, beHit and battleHurtFormula check.
	/// </summary>
	protected void Start () {
		base.Start ();
		battleCtrl = ctrlRoot as BattleController;
	}

    /// <summary>
    /// Only melee goes to the melee list; every other job takes a remote position.
    /// </summary>
    public Transform getAttackPos (int job)
    {
        if(job == (int)EnumJob.Melee) {
            return getMeleeAttackPos;
        }
        return getRemoteAttackPos;
    }

    public override void foreGround ()
    {
        isForeGround = true;
	}
	
	public override void backGround(){
		isForeGround = false;
	}

    /// <summary>
    /// Plays the first FlashController on the avatar whose group is 2 and returns true either way.
    /// </summary>
    public bool changeLimit ()
    {
        if (avator != null) {
            FlashController[] ctrls = avator.GetComponents<FlashController> ();
            for (int i = 0; i < ctrls.Length; i++) {
                if (ctrls [i].group == 2) {
                    ctrls [i].play ();
                    break;
                }
            }            
        }
        return true;
    }

    /// <summary>
    /// Each buff in the food's MonsterBuff skill is attached at level 1, with the monster as its
    /// own source.
    /// </summary>
    public override void attachFood (string foodId)
    {
        IFood food = FennoDex.Application.FennoDexApplication.getSpecItem<IFood> (foodId);
        if (food.MonsterBuff != null && !food.MonsterBuff.Equals (string.Empty)) {
            ISkill sSpec = FennoDex.Application.FennoDexApplication.getSpecItem<ISkill> (food.MonsterBuff);
            if (sSpec != null) {
                foreach (string val in sSpec.BuffList) {
                    IBuff buffSpec = FennoDex.Application.FennoDexApplication.getSpecItem<IBuff> (val);
                    if (buffSpec != null) {
                        attachBuff (buffSpec, 1, this, true, 1, 0f);
                    }
                }
            }
        }  
    }


    public override void attachBuff (IBuff buffSpec, int lv, RoleController origCtrl, bool isActive, int consumeBubbleNum, float extraParam = 0f)
    {
        // While kuang is set, every buff is dropped, including those from attachFood.
        if (kuang) {
            return;
        }
        base.attachBuff (buffSpec, lv, origCtrl, isActive, consumeBubbleNum);
    }

    protected override void onReload ()
    {
        if (avator == null) {
            // The cache group and the object name are both spec.Type.
            avator = FennoDex.Cache.CacheManager.loadGameObject (spec.Type, spec.Type);
            avatorCtrl = avator.GetComponent<RoleAvatorController> ();
            if (spec == null) {
                avatorCtrl.updateMonsterAvator (1, 2);
            } else {
                string t = spec.Type;
                // Takes the number after the first dash, so a type of "m-12" gives 12 together
                // with spec.Idx. int.Parse throws if that tail is not a whole number.
                int i = t.IndexOf ("-");
                t = t.Substring (i + 1);
                avatorCtrl.updateMonsterAvator (int.Parse (t), spec.Idx);

            }

            avatorCtrl.baseAnimation = baseAnimation;
            avatorCtrl.rate = rate;
            LuaUtil.initGameObject (avator, transform, spec.Type);
            avatorCtrl.exchangeLayer (avator, gameObject.layer);
            avatorCtrl.animationCallback = handleAnimationEvent;
            animationObj = avatorCtrl.getAnimationObject ();
            if (isRight) {
                avatorCtrl.turnRightImpl ();
            } else {
                avatorCtrl.turnLeftImpl ();
            }
			shadow = Instantiate(shadowPrefab) as GameObject;
            LuaUtil.initGameObject (shadow, transform, "shadow");
            // The shadow grows with volume: Volume 1 gives twice the normal scale.
            shadow.transform.localScale = Vector3.one * (spec.Volume + 1);
        }
        Loaded = true;
    }

    protected override void onUnload ()
    {
        base.onUnload();
        if (shadow != null) {
            DestroyImmediate (shadow);
        }
    }

    private void handleAnimationEvent (string eve)
    {   
        MonsterState monsterState = fsm.getCurState () as MonsterState;
        if (monsterState != null) {
            monsterState.handleAnimationEvent (eve);
        }
    }

    /// <summary>
    /// Before the battle starts, property changes are ignored. The same guard is on beHit, so HP
    /// cannot change before the start.
    /// </summary>
    public override void modifyBattleProperty (int propertyType, float val, bool critical)
    {
		if(!battleCtrl.isStarted) {
			return;
		}

        base.modifyBattleProperty(propertyType, val, critical);
    }
	
    public override void beHit (IPropertyObject attacker, float value, bool critical, AttackType attackType)
    {
		if(!battleCtrl.isStarted) {
			return;
		}

        base.beHit(attacker, value, critical, attackType);
    }



    /// <summary>
    /// Turns the attack anchor half a turn about Y to face right, and turnLeft sets it back to
    /// identity.
    /// </summary>
    public override void turnRight ()
    {
        base.turnRight();
        Quaternion quaternion;
        quaternion = new Quaternion();
        quaternion.eulerAngles = new Vector3(0, -180, 0);
        attackTrans.localRotation = quaternion;
    }

    public override void turnLeft ()
    {
        base.turnLeft();
        attackTrans.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// Returns damage as a negative whole number. Example: power 100 against toughness 40 gives 60.
    /// Visible 0.1 against invisible 0.05 gives 1.05. A PVE element of 30 against 10 gives 1.2, and
    /// no crit gives a critH of 1. So -60 × 1.05 × 1.2 is -75.6, and CeilToInt gives -75.
    /// </summary>
    public override float battleHurtFormula (RoleController target, out bool isCritical)
    {
        float hurtVal = 0;
		float tmp = Random.Range(0.0f, 1.0f);
        // Crit chance is crit minus the target's block: at 0.25, a roll of 0 to 1 crits about a
        // quarter of the time.
        float critiValue = getExtendProperty((int)EnumElemType.EnumElemType_Crit) - 
						   target.getExtendProperty((int)EnumElemType.EnumElemType_Block);
		if(tmp <= critiValue) {
			isCritical = true;
		} else {
			isCritical = false;
		}
		
        float hurt = getBattleProperty((int)EnumBattlePropertyType.BattlePropertyType_Power) - 
                     target.getBattleProperty((int)EnumBattlePropertyType.BattlePropertyType_Toughness);
        float critH = 1.0f;
        float elementH = 1.0f;
        float visibles = 1 + getExtendProperty((int)EnumElemType.EnumElemType_Visible) - 
                                target.getExtendProperty((int)EnumElemType.EnumElemType_InVisible);
        if (isCritical) {
           // A crit multiplier is crit power minus resist, not added to 1: 1.5 against 0.2 gives
           // 1.3.
           critH = getExtendProperty((int)EnumElemType.EnumElemType_CritPower) - 
                  target.getExtendProperty((int)EnumElemType.EnumElemType_CritPowerResist);
        }
        if (battleCtrl is BattlePVEController) {
            BattlePVEController pveCtrl = (battleCtrl as BattlePVEController);
            int evtType = pveCtrl.elementType;
            if (evtType != (int)EnumElemType.EnumElemType_None) {
                elementH = 1 + (getElementProperty(evtType) - target.getElementProperty(evtType)) * 0.01f;
            }
        }
        hurtVal = -hurt * critH * visibles * elementH;
		hurtVal = (float)Mathf.CeilToInt(hurtVal);
		// When toughness is at least power, or multipliers make the value 0 or positive, at least
		// 1 damage is still dealt.
		if(hurtVal >= 0.0f) {
			hurtVal = -1.0f;
		}
        return hurtVal;
    }

    /// <summary>
    /// Either branch sums a flat value, a percent of the target's stat and the monster's power
    /// times the rate. Example: 50 + 0.1 × 1000 HP + 200 × 0.5 gives 250. The MpAdd branch applies
    /// that to the target's Mp itself and returns 0.
    /// </summary>
    public override float skillHurtFormula (ISkill skillSpec, RoleController target, float hurtRate)
    {
        float hurtVal = 0f;
        if (skillSpec.AffectType == ((int)EnumSkillSpecialEffectType.SkillSpecialEffectType_MpAdd)) {
            //治疗
            float hurt = 0;
            hurt += skillSpec.AffectValue;
            hurt += skillSpec.AffectPercent * target.getBattleProperty ((int)EnumBattlePropertyType.BattlePropertyType_Mp);
            hurt += getBattleProperty ((int)EnumBattlePropertyType.BattlePropertyType_Power) * skillSpec.PowerAffectRate;

            target.modifyBattleProperty ((int)EnumBattlePropertyType.BattlePropertyType_Mp, hurt, false);

            Debug.Log ("SkillHurtFormula: skill's id is " + skillSpec.Id + ", skill mp hurt is " + hurt);
        } else {
            hurtVal += skillSpec.AffectValue;
            hurtVal += skillSpec.AffectPercent * target.getBattleProperty ((int)EnumBattlePropertyType.BattlePropertyType_CurHp);
            hurtVal += getBattleProperty ((int)EnumBattlePropertyType.BattlePropertyType_Power) * skillSpec.PowerAffectRate;
            Debug.Log ("SkillHurtFormula: skill's id is " + skillSpec.Id + ", skill hp hurt is " + hurtVal);
        }

        return hurtVal;
		
    }

    private void Update ()
    {
        // The state machine runs every frame, even before the battle starts.
        fsm.run ();
		BattleController bc = ctrlRoot as BattleController;		
	
        if (getCurStateName().Equals("DIE") && shadow != null) {
            DestroyImmediate(shadow);
        }
        if (!bc.isStarted) {
            return;
		}

        // Time only adds up once the battle has started. Resetting to 0 drops any time over five
        // seconds.
        recoveryTimer += Time.deltaTime;

        if (recoveryTimer >= 5 && !getCurStateName().Equals("DIE")) {
            recoveryTimer = 0;
            // Each regeneration tick adds the full HpCure and MpCure values, when they are above
            // zero, and marks isRevBlood.
            if (getBattleProperty ((int)EnumBattlePropertyType.BattlePropertyType_HpCure) > 0) {
                modifyBattleProperty ((int)EnumBattlePropertyType.BattlePropertyType_CurHp, getBattleProperty ((int)EnumBattlePropertyType.BattlePropertyType_HpCure), false);
                isRevBlood = true;
            }
            if (getBattleProperty ((int)EnumBattlePropertyType.BattlePropertyType_MpCure) > 0) {
                modifyBattleProperty ((int)EnumBattlePropertyType.BattlePropertyType_Mp, getBattleProperty ((int)EnumBattlePropertyType.BattlePropertyType_MpCure), false);
                isRevBlood = true;
            }
        }
    }
}
