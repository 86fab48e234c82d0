using UnityEngine;
using System.Collections.Generic;
using com.model.thrift.game;
using FennoDex.Application;

/// <summary>
/// The arena team-adjust screen. Its upper row shows the team being adjusted (tempArenaList, from
/// the player's arena record "selfArena"); the lower row shows the player's heroes ("HeroList")
/// five to a page, page counter, with a check mark on those in the team. Picking a hero of the
/// lower row adds it to the team, resting a hero of the upper row takes it out.
/// </summary>
public class UIPvpAdjustController : UIController
{
	/// <summary>
	/// Team size and heroes per page of the lower row.
	/// </summary>
	private const int TEAM_SIZE = 5;

	/// <summary>
	/// The team slots; each child holds a UIPvpPrepareItemController.
	/// </summary>
	public Transform anchor1;

	/// <summary>
	/// The slots of the hero page; each child holds a UIPvpPrepareItemController.
	/// </summary>
	public Transform anchor2;

	/// <summary>
	/// Camera the team's figures are seen through.
	/// </summary>
	public GameObject view1Camera;

	/// <summary>
	/// Camera the hero page's figures are seen through.
	/// </summary>
	public GameObject view2Camera;

	/// <summary>
	/// The hero page shown (0 is the first); the page buttons change it.
	/// </summary>
	public int counter { get; set; }

	/// <summary>
	/// The team being adjusted, in slot order.
	/// </summary>
	public List<DHero> tempArenaList { get; set; }

	/// <summary>
	/// Starts from the team of "selfArena" (an empty team without one) on the first hero page.
	/// </summary>
	public override void init(object param)
	{
		transData = param;
		tempArenaList = new List<DHero>();
		if (FennoDexApplication.Instance.Variables.ContainsKey("selfArena")) {
			DArena selfArena = FennoDexApplication.Instance.Variables["selfArena"] as DArena;
			if (selfArena.HeroList != null) {
				tempArenaList.AddRange(selfArena.HeroList);
			}
		}
		counter = 0;

		List<DHero> heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
		for (int i = 0; i < anchor1.childCount; i++) {
			UIPvpPrepareItemController itemCtrl = anchor1.GetChild(i).GetComponent<UIPvpPrepareItemController>();
			itemCtrl.adjustCtrl = this;
			itemCtrl.showList = tempArenaList;
		}
		for (int i = 0; i < anchor2.childCount; i++) {
			UIPvpPrepareItemController itemCtrl = anchor2.GetChild(i).GetComponent<UIPvpPrepareItemController>();
			itemCtrl.adjustCtrl = this;
			itemCtrl.showList = heroList;
		}

		updateTeam();
		updatePage(heroList);
	}

	/// <summary>
	/// A hero was picked (rest false; it is already added to tempArenaList) or rested (rest true;
	/// it is already taken out). The team row is shown again. A pick beyond a full team is undone,
	/// and a rested hero loses its check mark on the hero page.
	/// </summary>
	public void change(DHero hero, bool rest)
	{
		if (!rest && tempArenaList.Count > TEAM_SIZE) {
			tempArenaList.Remove(hero);
			rest = true;
		}
		if (rest) {
			for (int i = 0; i < anchor2.childCount; i++) {
				UIPvpPrepareItemController itemCtrl = anchor2.GetChild(i).GetComponent<UIPvpPrepareItemController>();
				if (itemCtrl.heroData != null && itemCtrl.heroData.Id_I == hero.Id_I) {
					itemCtrl.gou.SetActive(false);
					if (itemCtrl.heroCtrl != null) {
						itemCtrl.heroCtrl.pvpisBattle = false;
					}
				}
			}
		}
		updateTeam();
	}

	/// <summary>
	/// True when a hero with the same id as hero is in the team being adjusted.
	/// </summary>
	public bool isInTeam(DHero hero)
	{
		foreach (DHero teamHero in tempArenaList) {
			if (teamHero.Id_I == hero.Id_I) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Fills the team slots in order from tempArenaList; the slots after it are empty.
	/// </summary>
	private void updateTeam()
	{
		for (int i = 0; i < anchor1.childCount; i++) {
			UIPvpPrepareItemController itemCtrl = anchor1.GetChild(i).GetComponent<UIPvpPrepareItemController>();
			if (i < tempArenaList.Count) {
				itemCtrl.setData(tempArenaList[i], view1Camera.transform);
				itemCtrl.have.SetActive(true);
				itemCtrl.empty.SetActive(false);
			} else {
				itemCtrl.destoryHero();
				itemCtrl.heroData = null;
				itemCtrl.have.SetActive(false);
				itemCtrl.empty.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Shows the heroes of page counter, as the page buttons do: a check mark on those in the team,
	/// a bare frame for the slots past the end of the list.
	/// </summary>
	private void updatePage(List<DHero> heroList)
	{
		for (int i = 0; i < anchor2.childCount; i++) {
			UIPvpPrepareItemController itemCtrl = anchor2.GetChild(i).GetComponent<UIPvpPrepareItemController>();
			int index = i + counter * TEAM_SIZE;
			if (index < heroList.Count) {
				DHero hero = heroList[index];
				itemCtrl.setData(hero, view2Camera.transform);
				itemCtrl.gou.SetActive(isInTeam(hero));
				itemCtrl.have.SetActive(true);
				itemCtrl.empty.SetActive(false);
				itemCtrl.kuang.SetActive(false);
			} else {
				itemCtrl.have.SetActive(false);
				itemCtrl.empty.SetActive(false);
				itemCtrl.gou.SetActive(false);
				itemCtrl.kuang.SetActive(true);
			}
		}
	}
}
