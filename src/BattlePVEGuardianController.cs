/*
 * Guardian variant of the PVE battle. It builds the single enemy from the DGuardian scene
 * parameter under monsterAnchor, connects its hit and kill events to the battle, attaches any
 * "enemy_food", fills the name and HP bar, and applies the buffs of the guardian's first skill
 * before the fight starts. autoFireSkill casts a hero's active skill from stored bubbles while
 * auto mode is on.
 */
using FennoDex;
using FennoDex.Application;
using FennoDex.Util;
using System;
using System.Collections.Generic;

using com.model.thrift.game;
using com.model.bean.game.spec;
using UnityEngine;
using FennoDex.StateMachine;
using LitJson;

public class BattlePVEGuardianController : BattlePVEController
{
	protected override void setupEnemyList()
	{
		enemyList = new List<RoleController> ();

		DGuardian protoGuardian = sceneParam["BattleEnemy"] as DGuardian;
		GameObject objCell = Instantiate(enemyRoot) as GameObject;
		LuaUtil.initGameObject(objCell, monsterAnchor);
		BattleGuardianController cell = objCell.GetComponent<BattleGuardianController>();
		cell.refCameraTrans = cameraTrans;
		cell.ctrlRoot = this;
		cell.setData(protoGuardian);
		cell.pushState("NORMAL");
		cell.beAttackedEvent += enemyBeHit;
		// Killing the guardian reaches updateTeamTarget, which ends the battle as a win.
		cell.beKilledEvent += updateTeamTarget;
		enemyList.Add(cell);

        if(battleFoods.ContainsKey("enemy_food")){
            string foodId = battleFoods["enemy_food"];
            cell.attachFood(foodId);
        }

        JsonData configLabels = FennoDexApplication.Instance.Config["string"] as JsonData;
        // The name key is built from the guardian spec Id and its EvolutionStage.
        battleUIScript.monstername.text = JsonUtil.getString("ui.guild." + cell.guardianSpec.Id + ".name" + cell.guardianEvoSpec.EvolutionStage);
		battleUIScript.monsterHp.value = cell.curBattle[2] / cell.battleProperty[2];

        string skillId = cell.guardianSpec.SkillList[0];
        ISkill skillSpec = FennoDexApplication.getSpecItem<ISkill>(skillId);
        if(skillSpec != null){
            // Each buff of the first skill that is not "null" and resolves to a spec is attached
            // to the guardian itself.
            foreach (var buffId in skillSpec.BuffList) {
                if(!buffId.Equals("null")){
                    IBuff buffSpec = FennoDexApplication.getSpecItem<IBuff>(buffId);
                    if(buffSpec != null){
                        cell.attachBuff(buffSpec,1, cell, true);
                    }
                }
            }
        }
	}

    /// <summary>
    /// Casts only in auto mode, when the hero is off cooldown and has bubbles for its Job. It
    /// spends the bubble count clamped to between 1 and ExpendBubble, e.g. 5 stored with
    /// ExpendBubble 3 spends 3, and 1 stored spends 1.
    /// </summary>
    public override bool autoFireSkill(BattleHeroController heroCtrl)
    {
        if (!isAuto)
        {
            return false;
        }
        if (!heroCtrl.isCD && bubbleOnSkill[heroCtrl.spec.Job] > 0)
        {
            ISkill skill = FennoDexApplication.getSpecItem<ISkill>(heroCtrl.spec.ActiveSkill);
            int consume = Mathf.Clamp(bubbleOnSkill[heroCtrl.spec.Job], 1, skill.ExpendBubble);
            Dictionary<string, object> param = State.createParam();
            param.Add("consumeSkillPoint", consume);
            heroCtrl.pushState("SKILL", param, true);
            heroCtrl.isCD = true;
            bubbleOnSkill[heroCtrl.spec.Job] -= consume;
            return true;
        }
        return false;
    }
}
