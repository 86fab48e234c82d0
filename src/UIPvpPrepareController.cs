using UnityEngine;
using System.Collections.Generic;
using com.model.thrift.game;
using FennoDex.Application;

/// <summary>
/// The player's arena team screen: the heroes of the arena record "selfArena" in the slots of
/// anchor. Its adjust button (OpenAdjustDelegate) clears the figures and opens the team-adjust
/// screen.
/// </summary>
public class UIPvpPrepareController : UIController
{
	/// <summary>
	/// The team slots; the first child of each holds a UIPvpPrepareItemController.
	/// </summary>
	public Transform anchor;

	/// <summary>
	/// Camera the team's figures are seen through.
	/// </summary>
	public GameObject viewCamera;

	/// <summary>
	/// Hero i of the arena team stands in slot i; the slots after the team (all of them without
	/// "selfArena") are left empty.
	/// </summary>
	public override void init(object param)
	{
		List<DHero> team = null;
		if (FennoDexApplication.Instance.Variables.ContainsKey("selfArena")) {
			DArena selfArena = FennoDexApplication.Instance.Variables["selfArena"] as DArena;
			team = selfArena.HeroList;
		}

		for (int i = 0; i < anchor.childCount; i++) {
			UIPvpPrepareItemController itemCtrl = anchor.GetChild(i).GetChild(0).GetComponent<UIPvpPrepareItemController>();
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
