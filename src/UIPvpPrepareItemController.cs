using UnityEngine;
using System.Collections.Generic;
using com.model.thrift.game;
using FennoDex.Util;

/// <summary>
/// One hero slot of the arena screens (the team, an enemy's team, the heroes to pick from on the
/// team-adjust screen, the guards of a guild point): the hero's figure, and the marks the screens
/// turn on and off around it. Its buttons open the hero's info and pick or rest the hero.
/// </summary>
public class UIPvpPrepareItemController : UIController
{
	/// <summary>
	/// Shown when the slot holds a hero.
	/// </summary>
	public GameObject have;

	/// <summary>
	/// Shown for a team slot without a hero.
	/// </summary>
	public GameObject empty;

	/// <summary>
	/// The bare frame shown for a slot past the end of the hero list.
	/// </summary>
	public GameObject kuang;

	/// <summary>
	/// Check mark: the hero is in the team being adjusted.
	/// </summary>
	public GameObject gou;

	/// <summary>
	/// Where the hero's figure stands.
	/// </summary>
	public Transform anchor;

	/// <summary>
	/// Prefab of the hero's figure (a UIHeroController).
	/// </summary>
	public Object roleRoot;

	/// <summary>
	/// The hero shown, or null for an empty slot.
	/// </summary>
	public DHero heroData { get; set; }

	/// <summary>
	/// Controller of the hero's figure; null while no figure is shown.
	/// </summary>
	public UIHeroController heroCtrl { get; private set; }

	/// <summary>
	/// The team-adjust screen the slot belongs to, or null on other screens.
	/// </summary>
	public UIPvpAdjustController adjustCtrl { get; set; }

	/// <summary>
	/// The heroes the hero info screen pages through from this slot.
	/// </summary>
	public List<DHero> showList { get; set; }

	/// <summary>
	/// The slot shows another player's hero, so its info screen allows no operation.
	/// </summary>
	public bool isEnemy { get; set; }

	/// <summary>
	/// Position of the hero in showList (-1 when it is not there, 0 without a list).
	/// </summary>
	public int heroIndex
	{
		get {
			if (showList == null) {
				return 0;
			}
			return showList.IndexOf(heroData);
		}
	}

	private GameObject avator;

	/// <summary>
	/// Shows the hero: a new figure replaces the old one, seen through cameraTrans, with the HP/MP
	/// bars of barType (see UIHeroController.barType; 0 shows none). On the team-adjust screen the
	/// figure is marked as battling when the hero is in the team being adjusted.
	/// </summary>
	public void setData(DHero hero, Transform cameraTrans, int barType = 0)
	{
		destoryHero();
		heroData = hero;

		avator = Instantiate(roleRoot) as GameObject;
		LuaUtil.initGameObject(avator, anchor, "avator");
		heroCtrl = avator.GetComponent<UIHeroController>();
		heroCtrl.refCameraTrans = cameraTrans;
		heroCtrl.barType = barType;
		heroCtrl.setData(hero);
		heroCtrl.setBaseAnimation("idle", 1f);
		heroCtrl.turnRight();

		heroCtrl.pvpisBattle = adjustCtrl != null && adjustCtrl.isInTeam(hero);
	}

	/// <summary>
	/// Removes the hero's figure; the hero stays the slot's data.
	/// </summary>
	public void destoryHero()
	{
		if (avator != null) {
			DestroyImmediate(avator);
		}
		avator = null;
		heroCtrl = null;
	}
}
