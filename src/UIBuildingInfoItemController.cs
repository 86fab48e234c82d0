using System.Collections.Generic;
using UnityEngine;

using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Util;

using com.model.thrift.game;
using com.model.bean.game.spec;

/// <summary>
/// One bed of the building info screen, placed by UIBuildingInfoController under the page child
/// whose name is the bed's index. A bed in the building's OpenList shows the hero staying in it
/// (avatar, grayed with a countdown while tired) or, when empty, the button that adds a hero; a bed
/// not yet open shows the buttons that open it.
/// </summary>
public class UIBuildingInfoItemController : UIController
{
	/// <summary>
	/// Prefab of the hero avatar (UIHeroController).
	/// </summary>
	public Object roleRoot;

	public Transform avatorAnchor;

	/// <summary>
	/// Shown while a hero stays in the bed.
	/// </summary>
	public GameObject heroObj;

	/// <summary>
	/// Shown on an open bed with no hero: the add-hero button.
	/// </summary>
	public GameObject emptyObj;

	/// <summary>
	/// Shown on a bed not open yet: the buy and ask-a-friend buttons.
	/// </summary>
	public GameObject lockObj;

	/// <summary>
	/// Set with firstFrame by the screen: the item is drawn on its next frame.
	/// </summary>
	public bool tf { get; set; }

	/// <summary>
	/// True until the item has been drawn once.
	/// </summary>
	public bool firstFrame { get; set; }

	/// <summary>
	/// Set when a hero has just been placed, so the avatar is built again on the next draw.
	/// </summary>
	public bool isRendAvaotr { get; set; }

	public DBuilding buildingData { get; set; }

	public IBuilding buildingSpec { get; set; }

	/// <summary>
	/// The screen that placed this item.
	/// </summary>
	public UIBuildingInfoController uiRoot { get; set; }

	/// <summary>
	/// The screen this item was last drawn for.
	/// </summary>
	public UIBuildingInfoController data { get; private set; }

	/// <summary>
	/// The bed's index: the name of the page child the item sits under.
	/// </summary>
	public int bedIndex { get; set; }

	/// <summary>
	/// The hero staying in the bed, or null.
	/// </summary>
	public DHero heroData { get; set; }

	/// <summary>
	/// The heroes staying in the building, in OpenList order, and heroData's index among them.
	/// </summary>
	public List<DHero> showList { get; set; }

	public int heroIndex { get; set; }

	public UIHeroController heroCtrl { get; set; }

	/// <summary>
	/// Set by RecoveryAction once the tired hero has recovered, which stops its countdown.
	/// </summary>
	public bool recoveryFinsh { get; set; }

	void Update()
	{
		if (tf) {
			tf = false;
			refresh();
			firstFrame = false;
		}
	}

	/// <summary>
	/// Draws the bed from buildingData and the heroes in HeroList.
	/// </summary>
	public void refresh()
	{
		data = uiRoot;
		buildingSpec = FennoDexApplication.getSpecItem<IBuilding>(buildingData.RefId);
		bedIndex = int.Parse(transform.parent.name);

		List<DHero> heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
		showList = new List<DHero>();
		heroData = null;
		string heroId;
		for (int i = 0; i < buildingData.OpenList.Count; i++) {
			int bed = buildingData.OpenList[i];
			if (buildingData.StayHero != null && buildingData.StayHero.TryGetValue(bed, out heroId)) {
				DHero hero = LuaUtil.getValueWithIdFromList(heroList, "Id_I", heroId) as DHero;
				if (hero != null) {
					showList.Add(hero);
					if (bed == bedIndex) {
						heroData = hero;
					}
				}
			}
		}
		heroIndex = showList.IndexOf(heroData);

		bool open = buildingData.OpenList.Contains(bedIndex);
		heroObj.SetActive(heroData != null);
		emptyObj.SetActive(open && heroData == null);
		lockObj.SetActive(!open);

		if (heroData == null) {
			if (heroCtrl != null) {
				DestroyImmediate(heroCtrl.gameObject);
				heroCtrl = null;
			}
			isRendAvaotr = false;
			return;
		}
		if (heroCtrl == null || isRendAvaotr || firstFrame) {
			createHero();
		}
		isRendAvaotr = false;

		// A tired hero is grayed and counts down; RecoveryAction ungrays it when the time is up.
		bool tired = heroData.TiredState && heroData.RecoverTime > FennoDexApplication.Instance.getGlobalTime();
		heroCtrl.isGray = tired;
		recoveryFinsh = !tired;
		if (tired) {
			GameEvent e = LuaUtil.createGameEvent("Game.Recovery");
			e.Param.Add("BuildingItemHeroData", heroData);
			e.Param.Add("UIBuildingInfoItemController", this);
			EventManager.Instance.pushEvent(e, gameObject);
		}
	}

	/// <summary>
	/// Builds the hero's avatar under avatorAnchor, facing the screen's view camera.
	/// </summary>
	private void createHero()
	{
		if (heroCtrl != null) {
			DestroyImmediate(heroCtrl.gameObject);
		}
		GameObject roleAvator = Instantiate(roleRoot) as GameObject;
		roleAvator.initGameObject(avatorAnchor);
		heroCtrl = roleAvator.GetComponent<UIHeroController>();
		heroCtrl.barType = 0;
		heroCtrl.refCameraTrans = uiRoot.viewCamera.transform;
		heroCtrl.setData(heroData);
		heroCtrl.setBaseAnimation("idle", 1.0f);
		heroCtrl.turnRight();
	}
}
