/*
 * Kingdom variant of the PVE battle. It builds the single enemy from the DKingdom scene parameter,
 * connects its hit and kill events to the battle, attaches any "enemy_food", and shows the king's
 * name and a generated head texture. autoFireSkill spends stored bubbles on a hero's active skill
 * while auto mode is on.
 */
using FennoDex;
using FennoDex.Application;
using FennoDex.Util;
using System.Collections.Generic;

using com.model.thrift.game;
using com.model.bean.game.spec;
using UnityEngine;
using FennoDex.StateMachine;

public class BattlePVEKingController : BattlePVEController
{
	protected override void setupEnemyList()
	{
		enemyList = new List<RoleController> ();

		DKingdom protoKing = sceneParam["BattleEnemy"] as DKingdom;
		GameObject objCell = Instantiate(enemyRoot) as GameObject;
		LuaUtil.initGameObject(objCell, monsterAnchor);
		BattleKingController cell = objCell.GetComponent<BattleKingController>();
		cell.refCameraTrans = cameraTrans;
		cell.ctrlRoot = this;
		cell.setData(protoKing);
		cell.pushState("NORMAL");
		cell.beAttackedEvent += enemyBeHit;
		// Killing the king reaches updateTeamTarget, which ends the battle as a win.
		cell.beKilledEvent += updateTeamTarget;
		enemyList.Add(cell);

        if(battleFoods.ContainsKey("enemy_food")){
            string foodId = battleFoods["enemy_food"];
            cell.attachFood(foodId);
        }

        battleUIScript.monstername.text = protoKing.Name;
		battleUIScript.kingHead.GetComponent<UITexture>().mainTexture = UIKingdomController.generateKingHeadTexture(protoKing, false, UIRoleController.CS_KING_HEAD);
	}

	/// <summary>
	/// Spends the bubble count clamped to between 1 and ExpendBubble, then puts the hero on
	/// cooldown; e.g. 4 stored with ExpendBubble 2 spends 2 and leaves 2.
	/// </summary>
	public override bool autoFireSkill(BattleHeroController heroCtrl)
	{
		if (!isAuto) {
			return false;
		}
		if (!heroCtrl.isCD && bubbleOnSkill[heroCtrl.spec.Job] > 0) {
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
