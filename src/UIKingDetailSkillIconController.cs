/*
 * Shows one skill slot: a null skill switches to the enemy object and hides the owned one, while a
 * real skill shows its icon sprite and attaches a tooltip keyed by the skill id.
 */
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class UIKingDetailSkillIconController : UIController
{
	public UISprite uiSkillIcon;

	public GameObject have;

	public GameObject enemy;

	public UIKingDetailSkillIconController()
	{
	}

	public ISkill skillInfo
	{
		get;
		set;
	}

	public void setInfo(ISkill skill)
	{
		skillInfo = skill;
		if (skill == null)
		{
			have.SetActive(false);
			enemy.SetActive(true);
		}
		else
		{
			have.SetActive(true);
			enemy.SetActive(false);
			uiSkillIcon.spriteName = skillInfo.Icon;
			UITipsController.attachTip(base.gameObject, skill.Id, TipOrientation.TO_RT);
		}
	}
}
