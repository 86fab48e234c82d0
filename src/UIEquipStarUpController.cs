using System.Collections.Generic;
using UnityEngine;

using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;

using com.model.thrift.game;
using com.model.bean.game.spec;

/// <summary>
/// Star-up screen (UIEquipUPUPUP) of one piece of equipment, opened from the equipment detail
/// with the DEquip as param: the item now and with one star more, the stones (gems) and props the
/// star costs against the player's stock, the gold, and the battle properties it gains.
/// EquipStarUpDelegate sends the star-up; on the reply the stone effect plays, and about four
/// seconds later confirmEquipStarUp shows the starred item.
/// </summary>
public class UIEquipStarUpController : UIController {

	/// <summary>
	/// Stars an item can have at most (the star rows hold "xing-1" to "xing-5").
	/// </summary>
	private const int MAX_STAR = 5;

	public GameObject equipPrefab;

	/// <summary>
	/// Anchor of the item as it is now.
	/// </summary>
	public Transform equipAnchor1;

	/// <summary>
	/// Anchor of the item with one star more.
	/// </summary>
	public Transform equipAnchor2;

	/// <summary>
	/// Star rows of the item now and after, children "xing-1" to "xing-5".
	/// </summary>
	public Transform starRoot1;

	public Transform starRoot2;

	/// <summary>
	/// Star-up button; enabled only when the item can take a star and the player has what it
	/// costs. EquipStarUpDelegate disables it while a request is out.
	/// </summary>
	public GameObject canUp;

	/// <summary>
	/// Shown instead of the star-up button once the item has the most stars.
	/// </summary>
	public GameObject maxStar;

	public UIButton close;

	/// <summary>
	/// One slot per item the star costs: its icon, the number needed and the number owned. Slots
	/// past the items the table names are hidden.
	/// </summary>
	public UISprite[] needIcon;

	public UILabel[] needNum;

	public UILabel[] needNumAll;

	public UILabel goldNum;

	public UILabel goldNumAll;

	/// <summary>
	/// The stone effect played while the star is added.
	/// </summary>
	public GameObject effect;

	/// <summary>
	/// Labels in pairs, as on the strengthen screen: an even index holds the current value, the
	/// next odd index the gain.
	/// </summary>
	public UILabel[] equipAttribute;

	/// <summary>
	/// The item shown; EquipStarUpDelegate sends it and its hero.
	/// </summary>
	public DEquip equipData { get; set; }

	/// <summary>
	/// The player's gems (the list in Variables), so EquipStarUpDelegate can take out those the
	/// star used up.
	/// </summary>
	public List<DGem> gemList { get; set; }

	/// <summary>
	/// The player's props (the list in Variables), used the same way as gemList.
	/// </summary>
	public List<DProp> propList { get; set; }

	private IEquip equipInfo = null;
	private DEquip nextEquipData = null;
	private GameObject equipItem1 = null;
	private GameObject equipItem2 = null;

	/// <summary>
	/// Takes the DEquip OpenEquipStarUpDelegate passes.
	/// </summary>
	public override void init(object param)
	{
		equipData = param as DEquip;
		refresh();
	}

	/// <summary>
	/// Called by EquipStarUpDelegate once the reply is stored: plays the stone effect and locks
	/// the close button until the star is shown.
	/// </summary>
	public void playStoneEffect()
	{
		effect.SetActive(true);
		effect.GetComponent<ParticleSystem>().Play();
		close.isEnabled = false;
	}

	/// <summary>
	/// Called by EquipStarUpDelegate when the stone effect is over: ends it and rebuilds the
	/// screen from the item as the server returned it.
	/// </summary>
	public void confirmEquipStarUp()
	{
		effect.SetActive(false);
		UIManager.Instance.fireworksEffects();
		equipData = storedEquip();
		refresh();
		close.isEnabled = true;
	}

	/// <summary>
	/// True when the item can take one more star and the player holds every item and the gold
	/// the star costs. The equipment detail uses it for its star-up mark.
	/// </summary>
	public static bool isStarUpAffordable(DEquip equip)
	{
		IEquip spec = FennoDexApplication.getSpecItem<IEquip>(equip.RefId);
		if (equip.Star >= MAX_STAR) {
			return false;
		}
		List<DGem> gems = FennoDexApplication.Instance.Variables["GemList"] as List<DGem>;
		List<DProp> props = FennoDexApplication.Instance.Variables["PropList"] as List<DProp>;
		foreach (KeyValuePair<string, int> need in starUpNeeds(spec, equip.Star)) {
			if (ownedNum(need.Key, gems, props) < need.Value) {
				return false;
			}
		}
		DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		return playerProfile.CurRes[0] >= starUpPrice(spec, equip.Star)[0];
	}

	/// <summary>
	/// Builds the screen for equipData. The icons are made once and reused.
	/// </summary>
	private void refresh()
	{
		equipInfo = FennoDexApplication.getSpecItem<IEquip>(equipData.RefId);
		DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		// The lists in Variables themselves, as the refine screen keeps them: the reply puts the
		// items it returns in their place, so EquipStarUpDelegate takes out only the entries the
		// reply left out (used up). Copies would hold none of the returned items, and every
		// item the player had would be taken out.
		gemList = FennoDexApplication.Instance.Variables["GemList"] as List<DGem>;
		propList = FennoDexApplication.Instance.Variables["PropList"] as List<DProp>;

		bool atMax = equipData.Star >= MAX_STAR;

		// The preview differs from the item only in its star; at the most stars it stays as is.
		nextEquipData = new DEquip();
		nextEquipData.EquipType = equipData.EquipType;
		nextEquipData.HeroId = equipData.HeroId;
		nextEquipData.Id_I = equipData.Id_I;
		nextEquipData.RefId = equipData.RefId;
		nextEquipData.Level = equipData.Level;
		nextEquipData.Quality = equipData.Quality;
		nextEquipData.OwnerId_K = equipData.OwnerId_K;
		nextEquipData.Star = atMax ? equipData.Star : equipData.Star + 1;

		if (equipItem1 == null) {
			equipItem1 = Instantiate(equipPrefab) as GameObject;
			LuaUtil.initGameObject(equipItem1, equipAnchor1, null);
		}
		UIEquipIconController equipItemCtrl1 = equipItem1.GetComponent<UIEquipIconController>();
		equipItemCtrl1.setInfo(equipData, equipInfo);
		equipItemCtrl1.GetComponent<BoxCollider>().enabled = false;

		if (equipItem2 == null) {
			equipItem2 = Instantiate(equipPrefab) as GameObject;
			LuaUtil.initGameObject(equipItem2, equipAnchor2, null);
		}
		UIEquipIconController equipItemCtrl2 = equipItem2.GetComponent<UIEquipIconController>();
		equipItemCtrl2.setInfo(nextEquipData, equipInfo);
		equipItemCtrl2.GetComponent<BoxCollider>().enabled = false;

		showStars(starRoot1, equipData.Star);
		showStars(starRoot2, nextEquipData.Star);

		// Cost of the next star: each slot shows one item, green when the player has enough.
		bool enough = !atMax;
		List<KeyValuePair<string, int>> needs = atMax ? new List<KeyValuePair<string, int>>() : starUpNeeds(equipInfo, equipData.Star);
		for (int i = 0; i < needNum.Length; i++) {
			bool used = i < needs.Count;
			needIcon[i].gameObject.SetActive(used);
			needNum[i].gameObject.SetActive(used);
			needNumAll[i].gameObject.SetActive(used);
			if (!used) {
				continue;
			}
			string itemId = needs[i].Key;
			int owned = ownedNum(itemId, gemList, propList);
			needIcon[i].spriteName = isGem(itemId) ? FennoDexApplication.getSpecItem<IGem>(itemId).Icon : FennoDexApplication.getSpecItem<IProp>(itemId).Icon;
			needNum[i].text = needs[i].Value.ToString();
			needNumAll[i].text = owned.ToString();
			needNumAll[i].color = owned >= needs[i].Value ? Color.green : Color.red;
			if (owned < needs[i].Value) {
				enough = false;
			}
		}

		int gold = atMax ? 0 : starUpPrice(equipInfo, equipData.Star)[0];
		goldNum.text = gold.ToString();
		goldNumAll.text = playerProfile.CurRes[0].ToString();
		goldNumAll.color = playerProfile.CurRes[0] >= gold ? Color.green : Color.red;
		if (playerProfile.CurRes[0] < gold) {
			enough = false;
		}

		canUp.SetActive(!atMax);
		maxStar.SetActive(atMax);
		canUp.GetComponent<UIButton>().isEnabled = enough;

		showBattleAttribute();
	}

	/// <summary>
	/// The item as the reply left it: on its hero in HeroList when it is worn, otherwise in
	/// EquipList; equipData when neither holds it.
	/// </summary>
	private DEquip storedEquip()
	{
		List<DHero> heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
		DHero hero = string.IsNullOrEmpty(equipData.HeroId) ? null : LuaUtil.getValueWithIdFromList(heroList, "Id_I", equipData.HeroId) as DHero;
		if (hero != null && hero.Equip != null) {
			foreach (DEquip e in hero.Equip) {
				if (e.Id_I.Equals(equipData.Id_I)) {
					return e;
				}
			}
		}
		List<DEquip> equipList = FennoDexApplication.Instance.Variables["EquipList"] as List<DEquip>;
		DEquip stored = equipList == null ? null : LuaUtil.getValueWithIdFromList(equipList, "Id_I", equipData.Id_I) as DEquip;
		return stored ?? equipData;
	}

	private void showStars(Transform starRoot, int star)
	{
		for (int i = 1; i <= MAX_STAR; i++) {
			starRoot.FindChild("xing-" + i).gameObject.SetActive(i <= star);
		}
	}

	/// <summary>
	/// Current value and gain of each battle property, from the item now and with one star more.
	/// </summary>
	private void showBattleAttribute()
	{
		int[] property = Reinforcement.Instance.getBattleProperty(equipData);
		int[] propertyNext = Reinforcement.Instance.getBattleProperty(nextEquipData);
		for (int i = 0; i * 2 + 1 < equipAttribute.Length && i < property.Length; i++) {
			equipAttribute[i * 2].text = property[i].ToString();
			int gain = propertyNext[i] - property[i];
			if (gain > 0) {
				equipAttribute[i * 2 + 1].gameObject.SetActive(true);
				equipAttribute[i * 2 + 1].text = "+" + gain.ToString();
			} else {
				equipAttribute[i * 2 + 1].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// What the star after the given one costs: StarUpNeeds holds one row per star the item has
	/// now, each an item id and its count, then optionally more id and count pairs. An item past
	/// the last row needs nothing the table names.
	/// </summary>
	private static List<KeyValuePair<string, int>> starUpNeeds(IEquip spec, int star)
	{
		List<KeyValuePair<string, int>> needs = new List<KeyValuePair<string, int>>();
		if (spec.StarUpNeeds == null || star >= spec.StarUpNeeds.GetLength(0)) {
			return needs;
		}
		for (int j = 0; j + 1 < spec.StarUpNeeds.GetLength(1); j += 2) {
			string itemId = spec.StarUpNeeds[star, j];
			string count = spec.StarUpNeeds[star, j + 1];
			if (string.IsNullOrEmpty(itemId) || itemId.Equals("null") || string.IsNullOrEmpty(count)) {
				continue;
			}
			needs.Add(new KeyValuePair<string, int>(itemId, int.Parse(count)));
		}
		return needs;
	}

	/// <summary>
	/// The star-up price, in the order of the table's StarUpPrice (gold first): StarUpPrice plus
	/// StarUpPriceIncrease for each star the item already has, as the refine price grows with
	/// quality.
	/// </summary>
	private static int[] starUpPrice(IEquip spec, int star)
	{
		int[] basePrice = spec.StarUpPrice;
		int[] result = new int[basePrice.Length];
		for (int i = 0; i < basePrice.Length; i++) {
			int increase = spec.StarUpPriceIncrease != null && i < spec.StarUpPriceIncrease.Length ? spec.StarUpPriceIncrease[i] : 0;
			result[i] = basePrice[i] + increase * star;
		}
		return result;
	}

	/// <summary>
	/// Gem ids begin with "gem"; every other item the star costs is a prop.
	/// </summary>
	private static bool isGem(string itemId)
	{
		return itemId.StartsWith("gem");
	}

	private static int ownedNum(string itemId, List<DGem> gems, List<DProp> props)
	{
		if (isGem(itemId)) {
			foreach (DGem gem in gems) {
				if (gem.RefId.Equals(itemId)) {
					return gem.GemNum;
				}
			}
		} else {
			foreach (DProp prop in props) {
				if (prop.RefId.Equals(itemId)) {
					return prop.PropNum;
				}
			}
		}
		return 0;
	}
}
