/*
 * Runs one monster skill, driven by animation events. onEnter takes the skill id at skillIdx from
 * SkillList, or from NewSkillList when kuang is set. It loads that id's ISkill spec, starts the
 * skill's animation and collects targets; a missing spec pops the state at once. Events such as
 * skill-effect and attack-process then spawn the cast effect, apply damage with hit effects and
 * attach buffs. The over event hands control to ATTACK_WAIT, and onExit clears isSkilling and
 * skillWait.
 */
using System;
using System.Collections.Generic;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.Log;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;

public class MonsterSkillState : MonsterState {
    BattleController battleController;
    List<RoleController> targetList;
    ISkill skillSpec;
    float skillHurt;
    public MonsterSkillState() {
        name = "SKILL";
    }

	public override void handleAnimationEvent(string eve) {
		// Names split at the first dash: "skill-effect" gives key1 "skill" and key2 "effect". A
		// name with no dash makes IndexOf return -1 and Substring throw.
		int key = eve.IndexOf ("-");
		string key1 = eve.Substring (0, key);
		string key2 = eve.Substring (key + 1);
		if (key1.StartsWith ("skill") || key1.StartsWith ("attack")) {
			if (key2.Equals ("effect")) {
				startSkill ();
			} else if (key2.Equals ("process")) {
				processSkill ();
			} else if (key2.Equals ("continued")) {
                processBuff();
			} else if (key2.Equals ("over")) {
                // These two skill ids also shake the camera when their animation ends.
                if (skillSpec.Id.Equals("skill-4071") || skillSpec.Id.Equals("skill-4072")) {
                    battleController.shockScreen("CameraShake");
                }
                fsm.ctrl.pushState("ATTACK_WAIT");
			}
		}
	}

    public override void onEnter() {
        battleController = fsm.ctrl.ctrlRoot as BattleController;
        fsm.ctrl.isSkilling = true;

        fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

        BattleMonsterController temp = this.fsm.ctrl as BattleMonsterController;
        skillSpec = null;
        // kuang picks which list skillIdx indexes; an entry that is the literal string "null"
        // means no skill.
        if (!temp.kuang)
        {
            string id = this.fsm.ctrl.spec.SkillList[this.fsm.ctrl.skillIdx];
            if (!id.Equals("null"))
                skillSpec = FennoDexApplication.getSpecItem<ISkill>(id);
        }
        else
        {
            string id = this.fsm.ctrl.spec.NewSkillList[this.fsm.ctrl.skillIdx];
            if (!id.Equals("null"))
                skillSpec = FennoDexApplication.getSpecItem<ISkill>(id);
        }

        // Leaves at once, without playing an animation or choosing targets.
        if (skillSpec == null) {
             fsm.ctrl.popState(name);
            return;
        }

        skillHurt = skillSpec.AffectValue;
        
        fsm.ctrl.setBaseAnimation(skillSpec.Animation, 1);

		// Targets are chosen once here for the damage in processSkill; processBuff picks them
		// again at its own event.
		targetList = getTargets ();
	}
	
    public override void run() {
    }

    public override void onExit() {
        fsm.ctrl.isSkilling = false;
        fsm.ctrl.skillWait = false;
    }

    private void startSkill() {
		// AnimEffect is read by position: [0] cast effect prefab, [1] node on the caster, [2] hit
		// effect prefab, [3] node on each target. "null" disables an entry.
		string[] list = skillSpec.AnimEffect;
		
		string effectName = list[0];
		if (!effectName.Equals("null")) {
			// The bundle and asset names both come from effectName: X loads X.prefab from bundle
			// X.
			UnityEngine.Object effectPre = ResourceManager.Instance.loadFromBundle(effectName, effectName + ".prefab");
			if (effectPre == null) {
				Logger.e("MonsterSkillState : Can not find this effect prefab which name is " + effectName + ", and the skill id is " + skillSpec.Id);
				return;
			}
			
			UnityEngine.GameObject go = UnityEngine.Object.Instantiate(effectPre) as UnityEngine.GameObject;
			
			string node = list[1];
			if (!node.Equals("null")) {
				// With node "null", the effect is instantiated but not attached under any avatar
				// node.
				LuaUtil.initGameObject(go, fsm.ctrl.avatorCtrl.getComponent(node).transform, effectName);
			}

            // Sound1 plays only when the cast effect loads, because this check sits inside the
            // effect branch.
            if (skillSpec.Sound1 != String.Empty && skillSpec.Sound1 != "null")
            {
                AudioManager.instance.playSound(skillSpec.Sound1, fsm.ctrl.avator, false, 1.0f);
            }
			
			SkillEffectController effect = go.GetComponent<SkillEffectController>();
			// Plays facing the caster's direction.
			effect.play(fsm.ctrl.isRight);
		}
	}
	
	private void processSkill() {
		string[] list = skillSpec.AnimEffect;
        
        string hitEffectName = list[2];
        string hitNode = list[3];
		
		foreach (RoleController target in targetList) {
			// Damage is computed for each target by the caster's skillHurtFormula and applied as a
			// skill attack before any hit effect.
			float hurt = fsm.ctrl.skillHurtFormula(skillSpec, target, 1);
			target.beHit(fsm.ctrl, hurt, false, AttackType.SKILL_ATTACK);
		
            // Hit effects show only on targets whose curBattle[2] is still above 0 after the hit
            // and whose state is not DIE.
            if (!hitEffectName.Equals("null") && target.curBattle[2] > 0 && !target.getCurStateName().Equals("DIE")) {
                UnityEngine.Object effectPruduceItem = ResourceManager.Instance.loadFromBundle(hitEffectName, hitEffectName + ".prefab");
				if (effectPruduceItem == null) {
					Logger.e("MonsterSkillState : Can not find this effect prefab which name is " + hitEffectName + ", and the skill id is " + skillSpec.Id);
				} else {
					UnityEngine.GameObject go = UnityEngine.Object.Instantiate(effectPruduceItem) as UnityEngine.GameObject;
					if (!hitNode.Equals("null")) {
						LuaUtil.initGameObject(go, target.avatorCtrl.getComponent(hitNode).transform, hitEffectName);
					}

                    // Sound2 plays once for each target that shows a hit effect, at the caster's
                    // avator.
                    if (skillSpec.Sound2 != String.Empty && skillSpec.Sound2 != "null")
                    {
                        AudioManager.instance.playSound(skillSpec.Sound2, fsm.ctrl.avator, false, 1.0f);
                    }
					
					SkillEffectController effect = go.GetComponent<SkillEffectController>();
					effect.play(false);	
				}
			}
		}
	}
    
    private void processBuff() {
        // Targets are fetched again, so team tables reflect any change since onEnter.
        List<RoleController> targetList = getTargets();
        string[] buffList = skillSpec.BuffList;

        foreach (RoleController target in targetList)
        {
            // Dead targets are skipped. Within each target, "null" entries and unknown buff ids
            // are skipped, the latter with an error log.
            if (target.curBattle[2] <= 0 || target.getCurStateName().Equals("DIE"))
            {
                continue;
            }
            for (int i = 0; i < buffList.Length; i++)
            {
                string buff = buffList[i];
                if (buff.Equals("null"))
                {
                    continue;
                }
                    
                IBuff spec = FennoDexApplication.getSpecItem<IBuff>(buff);
                if (spec == null)
                {
                    Logger.e("MonsterSkillState : Can not find this buff which id is " + buff + ", and the skill id is " + skillSpec.Id);
                    continue;
                }

                // Each buff found is attached, passing 1 and the caster.
                target.attachBuff(spec, 1, fsm.ctrl);
            }
        }
    }

    List<RoleController> getTargets() {
        // Target codes: 0 and 2 select the caster, 1 the battle's curEnemyTarget, 3 to 5 all of
        // teamTable[1] to [3], and 6 all of teamList. Any other value logs an error and returns an
        // empty list.
        int type = skillSpec.Target;
		List<RoleController> targetList = new List<RoleController>();

		if (type == 0) {
			targetList.Add(fsm.ctrl);
		} else if (type == 1) {
			targetList.Add(battleController.curEnemyTarget);
		} else if (type == 2) {
			targetList.Add(fsm.ctrl);
		} else if (type == 3) {
			// foreach casts each entry to BattleHeroController, so these collections must hold
			// only that type.
			foreach (BattleHeroController c in battleController.teamTable[1]) {
				targetList.Add(c);
			}
		} else if (type == 4) {
			foreach (BattleHeroController c in battleController.teamTable[2]) {
				targetList.Add(c);
			}
		} else if (type == 5) {
			foreach (BattleHeroController c in battleController.teamTable[3]) {
				targetList.Add(c);
			}
		} else if (type == 6) {
			foreach (BattleHeroController c in battleController.teamList) {
				targetList.Add(c);
			}
		} else {
			Logger.e("This skill's target is not support. which id is " + skillSpec.Id);
		}
		
        return targetList;
    }
}
