using UnityEngine;
using System.Collections.Generic;
using com.model.thrift.game;
using FennoDex.Application;

/// <summary>
/// The screen before an arena fight ("UIPvpzhenrong-1"): the player's arena team ("selfArena") in
/// the slots of anchor1 and the chosen enemy's team in the slots of anchor2. The enemy comes from
/// the tapped enemy slot of the arena scene (a PvpRoleItemController) and is kept as "enemyArena",
/// the enemy the fight and its result are reported against; opened without a slot, the screen
/// shows the enemy kept there. Its fight button (EnterPvpDelegate) challenges profileData with
/// teamCtrl.
/// </summary>
public class UIPvpEnemyPrepareController : UIController
{
	/// <summary>
	/// The player's team slots; the first child of each holds a UIPvpPrepareItemController.
	/// </summary>
	public Transform anchor1;

	/// <summary>
	/// The enemy's team slots; the first child of each holds a UIPvpPrepareItemController.
	/// </summary>
	public Transform anchor2;

	/// <summary>
	/// Camera the player's figures are seen through.
	/// </summary>
	public GameObject view1Camera;

	/// <summary>
	/// Camera the enemy's figures are seen through.
	/// </summary>
	public GameObject view2Camera;

	/// <summary>
	/// The player's team that fights, in slot order (empty without "selfArena").
	/// </summary>
	public List<DHero> teamCtrl { get; private set; }

	/// <summary>
	/// Arena record of the enemy to challenge, or null when none was chosen.
	/// </summary>
	public DArena profileData { get; private set; }

	/// <summary>
	/// param is the tapped enemy slot (a PvpRoleItemController), whose enemy becomes "enemyArena";
	/// without one the enemy already in "enemyArena" is shown.
	/// </summary>
	public override void init(object param)
	{
		PvpRoleItemController roleItem = param as PvpRoleItemController;
		if (roleItem != null) {
			FennoDexApplication.Instance.Variables["enemyArena"] = roleItem.arenaData;
		}
		profileData = null;
		if (FennoDexApplication.Instance.Variables.ContainsKey("enemyArena")) {
			profileData = FennoDexApplication.Instance.Variables["enemyArena"] as DArena;
		}

		teamCtrl = new List<DHero>();
		if (FennoDexApplication.Instance.Variables.ContainsKey("selfArena")) {
			DArena selfArena = FennoDexApplication.Instance.Variables["selfArena"] as DArena;
			if (selfArena.HeroList != null) {
				teamCtrl.AddRange(selfArena.HeroList);
			}
		}

		showTeam(anchor1, teamCtrl, view1Camera, false);
		showTeam(anchor2, profileData != null ? profileData.HeroList : null, view2Camera, true);
	}

	/// <summary>
	/// Hero i of team stands in slot i of anchor; the slots after the team are left empty. The
	/// enemy's heroes open an info screen without operations.
	/// </summary>
	private void showTeam(Transform anchor, List<DHero> team, GameObject viewCamera, bool isEnemy)
	{
		for (int i = 0; i < anchor.childCount; i++) {
			UIPvpPrepareItemController itemCtrl = anchor.GetChild(i).GetChild(0).GetComponent<UIPvpPrepareItemController>();
			itemCtrl.isEnemy = isEnemy;
			itemCtrl.showList = team;
			if (team != null && i < team.Count) {
				itemCtrl.setData(team[i], viewCamera.transform);
			} else {
				itemCtrl.destoryHero();
				itemCtrl.heroData = null;
			}
		}
	}
}
