using System.Collections.Generic;
using UnityEngine;

using FennoDex.Application;
using FennoDex.Util;

using com.model.thrift.game;
using com.model.thrift.@global;
using com.model.bean.game.spec;

/// <summary>
/// Detail popup (UIBackpackDetail-3) of one piece of a hero's equipment: its icon with the
/// strengthen level, name in its quality colour, stars and battle properties, and the buttons
/// that strengthen it (one step on the strengthen screen or one press here), refine it, star it
/// up, or give or replace it. Each button is enabled when the item allows that step now, and a
/// mark on it tells that the player also holds what the step costs.
/// </summary>
public class UIEquipDetailController : UIController {

	/// <summary>
	/// Stars an item can have at most (the star row holds "xing-1" to "xing-5").
	/// </summary>
	private const int MAX_STAR = 5;

	public GameObject equipPrefab;

	public Transform equipAnchor;

	public UILabel equipName;

	/// <summary>
	/// Star row, children "xing-1" to "xing-5".
	/// </summary>
	public Transform starRoot;

	/// <summary>
	/// One label per battle property, in the table's order (attack, health, physical defence,
	/// magic defence, hit, dodge).
	/// </summary>
	public UILabel[] equipAttribute;

	/// <summary>
	/// The buttons of the steps; shown only when the popup comes from the hero's equipment, not
	/// when it is looked at from the strengthen screen.
	/// </summary>
	public GameObject operateRoot;

	/// <summary>
	/// Opens the strengthen screen (ToEquipUpDelegate).
	/// </summary>
	public UIButton qhButton;

	/// <summary>
	/// Strengthens by one step here (OnePressUpEquipDelegate).
	/// </summary>
	public UIButton oneUpButton;

	/// <summary>
	/// Opens the refine screen (OpenRefineUpDelegate).
	/// </summary>
	public UIButton jlButton;

	/// <summary>
	/// Opens the star-up screen (OpenEquipStarUpDelegate).
	/// </summary>
	public UIButton sxButton;

	/// <summary>
	/// Marks on the strengthen, refine and star-up buttons.
	/// </summary>
	public GameObject qhRemind;

	public GameObject jlRemind;

	public GameObject sxRemind;

	/// <summary>
	/// Animator on the icon's strengthen level; it plays from the start each time its object is
	/// shown again.
	/// </summary>
	public Animator equipIconQhLvAnimator;

	/// <summary>
	/// Animator on the battle properties, played the same way.
	/// </summary>
	public Animator equipAttributeAnimator;

	/// <summary>
	/// The item shown; OnePressUpEquipDelegate replaces it with the strengthened one.
	/// </summary>
	public DEquip equipData { get; set; }

	/// <summary>
	/// The hero wearing the item; OnePressUpEquipDelegate checks its level and replaces it with
	/// the hero the server returns.
	/// </summary>
	public DHero heroData { get; set; }

	private IEquip equipInfo = null;
	private GameObject equipItem = null;
	private UIEquipIconController equipItemCtrl = null;

	/// <summary>
	/// Takes the map the equipment icons pass: "spec" (the DEquip) and "reason" ("heroInfoEquip"
	/// from the hero's equipment, "equipUp" from the strengthen screen), and from the hero's
	/// equipment also "canQh", "canJL" and "canSX", whether the item can be strengthened, refined
	/// and starred up.
	/// </summary>
	public override void init(object param)
	{
		Dictionary<string, object> map = param as Dictionary<string, object>;
		equipData = map["spec"] as DEquip;
		string reason = map["reason"] as string;

		List<DHero> heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
		if (!string.IsNullOrEmpty(equipData.HeroId)) {
			heroData = LuaUtil.getValueWithIdFromList(heroList, "Id_I", equipData.HeroId) as DHero;
		}
		equipInfo = FennoDexApplication.getSpecItem<IEquip>(equipData.RefId);

		equipName.text = JsonUtil.getString("ui.equip.name." + equipInfo.Id);
		refreshEquipNameColor();
		refreshIconLv();
		showStars();
		showAttribute();

		operateRoot.SetActive("heroInfoEquip".Equals(reason));
		// The icon that opened the popup tells what the item allows; without it the popup works
		// it out itself.
		if (map.ContainsKey("canQh") && map.ContainsKey("canJL") && map.ContainsKey("canSX")) {
			setButtons((bool)map["canQh"], (bool)map["canJL"], (bool)map["canSX"]);
		} else {
			refreshButton();
		}
		refreshRemind();
	}

	/// <summary>
	/// Shows each battle property of the item at its level, quality and stars.
	/// </summary>
	public void showAttribute()
	{
		int[] property = Reinforcement.Instance.getBattleProperty(equipData);
		for (int i = 0; i < equipAttribute.Length && i < property.Length; i++) {
			equipAttribute[i].text = property[i].ToString();
		}
	}

	/// <summary>
	/// Shows the item on the icon, with its strengthen level.
	/// </summary>
	public void refreshIconLv()
	{
		if (equipItem == null) {
			equipItem = Instantiate(equipPrefab) as GameObject;
			LuaUtil.initGameObject(equipItem, equipAnchor, null);
		}
		equipItemCtrl = equipItem.GetComponent<UIEquipIconController>();
		equipItemCtrl.setInfo(equipData, equipInfo);
		equipItemCtrl.heroData = heroData;
		equipItemCtrl.GetComponent<BoxCollider>().enabled = false;
	}

	/// <summary>
	/// Enables the buttons from what the item allows now, as the icon works it out; call after
	/// refreshIconLv so the icon holds the current item.
	/// </summary>
	public void refreshButton()
	{
		setButtons(equipItemCtrl.isCanQh, equipItemCtrl.isCanJL, equipItemCtrl.isCanSX);
	}

	/// <summary>
	/// Plays the strengthen level animation on the icon.
	/// </summary>
	public void setEquipIconQhLvAnimator()
	{
		replay(equipIconQhLvAnimator);
	}

	/// <summary>
	/// Plays the animation on the battle properties.
	/// </summary>
	public void setEquipOneAttributeAnimator()
	{
		replay(equipAttributeAnimator);
	}

	/// <summary>
	/// Shows a mark on each enabled step the player holds enough for: the gem and gold of the next
	/// strengthen level, the prop and gold of the refine, the items and gold of the next star.
	/// </summary>
	public void refreshRemind()
	{
		qhRemind.SetActive(qhButton.isEnabled && canPayStrengthen());
		jlRemind.SetActive(jlButton.isEnabled && canPayRefine());
		sxRemind.SetActive(sxButton.isEnabled && UIEquipStarUpController.isStarUpAffordable(equipData));
	}

	/// <summary>
	/// Colours the name by the item's quality, as hero qualities are coloured.
	/// </summary>
	public void refreshEquipNameColor()
	{
		switch (equipData.Quality) {
		case 0:
			equipName.color = K0Util.HERO_QUALITY_0_COLOR;
			break;
		case 1:
			equipName.color = K0Util.HERO_QUALITY_1_COLOR;
			break;
		case 2:
			equipName.color = K0Util.HERO_QUALITY_2_COLOR;
			break;
		case 3:
			equipName.color = K0Util.HERO_QUALITY_3_COLOR;
			break;
		default:
			equipName.color = K0Util.HERO_QUALITY_4_COLOR;
			break;
		}
	}

	private void setButtons(bool canQh, bool canJL, bool canSX)
	{
		qhButton.isEnabled = canQh;
		oneUpButton.isEnabled = canQh;
		jlButton.isEnabled = canJL;
		sxButton.isEnabled = canSX;
	}

	private void showStars()
	{
		for (int i = 1; i <= MAX_STAR; i++) {
			starRoot.FindChild("xing-" + i).gameObject.SetActive(i <= equipData.Star);
		}
	}

	/// <summary>
	/// An Animator starts its first state again when its object is shown again.
	/// </summary>
	private static void replay(Animator animator)
	{
		animator.gameObject.SetActive(false);
		animator.gameObject.SetActive(true);
	}

	/// <summary>
	/// The checks OnePressUpEquipDelegate makes before a strengthen: the next level's gem and
	/// gold, and the level below the table's cap, the player's level and the hero's level.
	/// </summary>
	private bool canPayStrengthen()
	{
		DGlobalProfile globalProfile = FennoDexApplication.Instance.Variables["DGlobalProfile"] as DGlobalProfile;
		DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		int equipLevel = equipData.Level + globalProfile.EquipQualityLimit * equipData.Quality;
		if (heroData == null || equipLevel >= equipInfo.ReinforcementUpMax || equipLevel >= playerProfile.Level_K || equipLevel >= heroData.Level) {
			return false;
		}
		IEquipLevelUp levelUpInfo = FennoDexApplication.getSpecItem<IEquipLevelUp>((equipLevel + 1).ToString());
		if (levelUpInfo == null || playerProfile.CurRes[0] < levelUpInfo.ReinforcementPrice[0]) {
			return false;
		}
		// Each cost entry is a gem id and a count joined by 'X', or "null" for none.
		List<DGem> gemList = FennoDexApplication.Instance.Variables["GemList"] as List<DGem>;
		foreach (string consume in levelUpInfo.ConsumeProp) {
			if (consume.Equals("null")) {
				continue;
			}
			string[] parts = consume.Split('X');
			int needNum = int.Parse(parts[1]);
			DGem gem = gemList.Find(g => g.RefId.Equals(parts[0]));
			if (gem == null || gem.GemNum < needNum) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The checks of the refine screen: the prop of the item's QualityNeeds row for its quality
	/// and the refine gold.
	/// </summary>
	private bool canPayRefine()
	{
		DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		if (equipInfo.QualityNeeds == null || equipData.Quality >= equipInfo.QualityNeeds.GetLength(0)) {
			return false;
		}
		string propId = equipInfo.QualityNeeds[equipData.Quality, 0];
		int propNum = int.Parse(equipInfo.QualityNeeds[equipData.Quality, 1]);
		List<DProp> propList = FennoDexApplication.Instance.Variables["PropList"] as List<DProp>;
		DProp prop = propList.Find(p => p.RefId.Equals(propId));
		if (prop == null || prop.PropNum < propNum) {
			return false;
		}
		return playerProfile.CurRes[0] >= Reinforcement.Instance.getQualityPrice(equipData)[0];
	}
}
