/*
 * Fills the boss info panel for the current PVE battle from the controller on the battle root.
 * init reads the current target monster's spec and sets its name and element icon. It shows one
 * skill slot for each skill id that is not "null" and hides the remaining slots up to 5. It then
 * shows or hides the passive team skill block, depending on whether both team skill variables are
 * set.
 */
using System;
using UnityEngine;
using FennoDex;
using FennoDex.Application;
using com.model.bean.game.spec;
using FennoDex.Util;

public class UIBattleBossController : UIController
{
	public UILabel monsterName;//名称
	public UISprite monsterElements;//五行属性
	//怪物技能
	public Transform skillRoot;
	//被动技能
	public UISprite passiveSkillSprite;
	public UILabel passiveSkillName;
	public UILabel passiveSkillDiscription;

	//父脚本
	public UIBattleController bcCtrl{ get; private set;}

	public override void init (object param)
	{
		LitJson.JsonData allConfigData = FennoDexApplication.Instance.Config ["string"] as LitJson.JsonData;

		var root = FennoDexApplication.Instance.Variables ["BattleRoot"] as GameObject;

		BattlePVEController ctrl = root.GetComponent<BattlePVEController> ();

		bcCtrl = ctrl.battleUIScript;
		BattleMonsterController monsterCtrl = ctrl.curTeamTarget as BattleMonsterController;
		IMonster spec = monsterCtrl.data;

		monsterElements.spriteName = "ui-icon-buff-" + ctrl.elementType;

		monsterName.text = JsonUtil.getString ("ui.monster.name." + spec.Id);

		// m is the 1-based slot number and only advances for real skills, so the slots stay
		// packed. For example, the list {a, "null", b} fills slots 1 and 2, and the loop below
		// hides 3 to 5.
		int m = 1;
		foreach (string s in spec.SkillList) {
			if (!s.Equals ("null")) {
				Transform nextSkill = skillRoot.FindChild (m.ToString ());
				nextSkill.gameObject.SetActive (true);

				UISprite skillSprite = nextSkill.GetComponent<UISprite> ();
				ISkill skill = FennoDexApplication.getSpecItem<ISkill> (s);
				skillSprite.spriteName = skill.Icon;
				UITipsController.attachTip (nextSkill.gameObject, skill.Id, TipOrientation.TO_RT);

				m++;
			}
		}
		for (; m <= 5; m++) {
			skillRoot.FindChild (m.ToString ()).gameObject.SetActive (false);
		}
		// The passive block needs both the skill id and its level. If either variable is missing,
		// all three widgets are hidden.
		if (FennoDexApplication.Instance.Variables.ContainsKey ("teamSkill") && FennoDexApplication.Instance.Variables.ContainsKey ("teamSkillLv")) {
			passiveSkillSprite.gameObject.SetActive (true);
			passiveSkillName.gameObject.SetActive (true);
			passiveSkillDiscription.gameObject.SetActive (true);

			string skillId = (string)FennoDexApplication.Instance.Variables ["teamSkill"];
			ISkill skill = FennoDexApplication.getSpecItem<ISkill> (skillId);
			passiveSkillSprite.spriteName = skill.Icon;
			string skillSpecId = skill.Id;

			// The level is unboxed as int, so the variable must hold an int value.
			int skillLv = (int)FennoDexApplication.Instance.Variables ["teamSkillLv"];
			passiveSkillName.text = JsonUtil.getString ("ui.skill.name." + skill.Id) + " lv" + skillLv;
			passiveSkillDiscription.text = UITipsController.getSkillDiscription (skillSpecId, skillLv);

		} else {
			passiveSkillSprite.gameObject.SetActive (false);
			passiveSkillName.gameObject.SetActive (false);
			passiveSkillDiscription.gameObject.SetActive (false);
		}
	}
}
