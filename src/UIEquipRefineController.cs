using System.Collections.Generic;
using UnityEngine;
using LitJson;

using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;

using com.model.thrift.game;
using com.model.thrift.@global;
using com.model.bean.game.spec;

/// <summary>
/// Refine screen (UIEquipUPUP) of a hero's equipment: shows the item before and after refining to
/// its next quality, the gold and the prop the refine costs, and plays the refine effect once
/// ToRefineDelegate has had the server's reply.
/// </summary>
public class UIEquipRefineController : UIController {

	public GameObject equipPrefab;

	/// <summary>
	/// Anchor of the item as it is now.
	/// </summary>
	public Transform equipAnchor1;

	/// <summary>
	/// Anchor of the item after the refine.
	/// </summary>
	public Transform equipAnchor2;

	/// <summary>
	/// Refine button; ToRefineDelegate disables its UIButton while a request is out.
	/// </summary>
	public GameObject canStrengthen;

	public UIButton close;

	public UILabel goldNum;

	public UILabel goldNumAll;

	public UILabel propNeedNum;

	public UILabel propNumAll;

	public GameObject effect;

	/// <summary>
	/// Labels in pairs, as on the strengthen screen: an even index holds the current value, the
	/// next odd index the gain.
	/// </summary>
	public UILabel[] equipAttribute;

	public CloseDlgDelegate closeDlg;

	public DEquip equipData { get; set; }

	/// <summary>
	/// The hero wearing the item.
	/// </summary>
	public DHero heroData { get; set; }

	public IEquip equipInfo { get; set; }

	/// <summary>
	/// The player's stock of the prop the refine needs, or null when the player has none.
	/// </summary>
	public DProp prop { get; set; }

	/// <summary>
	/// Id of the prop the refine needs.
	/// </summary>
	public string propId { get; set; }

	/// <summary>
	/// How many of that prop the refine needs.
	/// </summary>
	public int propNum { get; set; }

	public List<DGem> gemList { get; set; }

	public List<DProp> propList { get; set; }

	/// <summary>
	/// Icon of the item as it is now; ToRefineDelegate sets it to the refined item.
	/// </summary>
	public UIEquipIconController equipItemCtrl1 { get; set; }

	/// <summary>
	/// Set by ToRefineDelegate when the server has refined the item; the effect then plays and the
	/// screen is rebuilt from the updated hero.
	/// </summary>
	public bool isRefine { get; set; }

	private UIEquipIconController equipItemCtrl2 = null;
	private GameObject equipItem1 = null;
	private GameObject equipItem2 = null;
	private DEquip nextEquipData = null;
	private string uiRootType = null;
	private float timer = 0;
	private bool isInit = false;

	/// <summary>
	/// Takes the map OpenRefineUpDelegate passes: "equipData" and "uiRootType" (the screen it was
	/// opened from).
	/// </summary>
	public override void init(object param)
	{
		transData = param;
		Dictionary<string, object> map = param as Dictionary<string, object>;
		if (map.ContainsKey("equipData")) {
			equipData = map["equipData"] as DEquip;
		}
		if (map.ContainsKey("uiRootType")) {
			uiRootType = map["uiRootType"] as string;
		}

		equipInfo = FennoDexApplication.getSpecItem<IEquip>(equipData.RefId);
		gemList = FennoDexApplication.Instance.Variables["GemList"] as List<DGem>;
		propList = FennoDexApplication.Instance.Variables["PropList"] as List<DProp>;
		DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;

		List<DHero> heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
		heroData = LuaUtil.getValueWithIdFromList(heroList, "Id_I", equipData.HeroId) as DHero;

		// After a refine the item is one quality up and starts its new quality band at level 0,
		// so its combined level stays where it was.
		nextEquipData = new DEquip();
		nextEquipData.EquipType = equipData.EquipType;
		nextEquipData.HeroId = equipData.HeroId;
		nextEquipData.Id_I = equipData.Id_I;
		nextEquipData.RefId = equipData.RefId;
		nextEquipData.Star = equipData.Star;
		nextEquipData.OwnerId_K = equipData.OwnerId_K;
		nextEquipData.Quality = equipData.Quality + 1;
		nextEquipData.Level = 0;

		// Icons are created once and reused on each refresh.
		if (equipItem1 == null) {
			equipItem1 = Instantiate(equipPrefab) as GameObject;
			LuaUtil.initGameObject(equipItem1, equipAnchor1, null);
		}
		equipItemCtrl1 = equipItem1.GetComponent<UIEquipIconController>();
		equipItemCtrl1.setInfo(equipData, equipInfo);
		equipItemCtrl1.GetComponent<BoxCollider>().enabled = false;

		if (equipItem2 == null) {
			equipItem2 = Instantiate(equipPrefab) as GameObject;
			LuaUtil.initGameObject(equipItem2, equipAnchor2, null);
		}
		equipItemCtrl2 = equipItem2.GetComponent<UIEquipIconController>();
		equipItemCtrl2.setInfo(nextEquipData, equipInfo);
		equipItemCtrl2.GetComponent<BoxCollider>().enabled = false;

		// QualityNeeds holds one row per quality the item has now: the prop id, then the count. An
		// item past the last row needs nothing the table names, so no prop is found for it.
		propId = null;
		propNum = 0;
		if (equipInfo.QualityNeeds != null && equipData.Quality < equipInfo.QualityNeeds.GetLength(0)) {
			propId = equipInfo.QualityNeeds[equipData.Quality, 0];
			propNum = int.Parse(equipInfo.QualityNeeds[equipData.Quality, 1]);
		}
		prop = null;
		for (int i = 0; i < propList.Count; i++) {
			if (propList[i].RefId.Equals(propId)) {
				prop = propList[i];
				break;
			}
		}
		propNeedNum.text = propNum.ToString();
		propNumAll.text = prop == null ? "0" : prop.PropNum.ToString();
		propNumAll.color = (prop != null && prop.PropNum >= propNum) ? Color.green : Color.red;

		// Gold is the first entry of the refine price.
		int[] price = Reinforcement.Instance.getQualityPrice(equipData);
		goldNum.text = price[0].ToString();
		goldNumAll.text = playerProfile.CurRes[0].ToString();
		goldNumAll.color = playerProfile.CurRes[0] >= price[0] ? Color.green : Color.red;

		showBattleAttribute();

		// Sets how many screens the close delegate pops, depending on which screen opened this one.
		if ("UIEquipDetail".Equals(uiRootType)) {
			closeDlg.popUINumber = 2;
		} else if ("UIEquipUp".Equals(uiRootType)) {
			closeDlg.popUINumber = 3;
		}
		isInit = true;
	}

	/// <summary>
	/// Called by ToRefineDelegate once the refine reply is stored: plays the refine effect; Update
	/// rebuilds the screen when it is over.
	/// </summary>
	public void confirmReinforceEquip()
	{
		if (isRefine) {
			timer = 0;
			effect.SetActive(true);
			effect.GetComponent<ParticleSystem>().Play();
			if (close != null) {
				close.isEnabled = false;
			}
		}
	}

	void Start()
	{
		initBackground();
	}

	void Update()
	{
		if (isRefine) {
			timer += Time.deltaTime;
			// About two seconds after the reply the effect is over: the screen shows the refined
			// item and the buttons work again.
			if (timer > 2) {
				timer = 0;
				isRefine = false;
				UIManager.Instance.fireworksEffects();
				refreshHeroEquip();
				canStrengthen.GetComponent<UIButton>().isEnabled = true;
				if (close != null) {
					close.isEnabled = true;
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the screen from the hero in HeroList, which holds the item as the server returned it.
	/// </summary>
	private void refreshHeroEquip()
	{
		List<DHero> heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
		DHero hero = LuaUtil.getValueWithIdFromList(heroList, "Id_I", heroData.Id_I) as DHero;
		if (hero != null && hero.Equip != null) {
			foreach (DEquip e in hero.Equip) {
				if (e.Id_I.Equals(equipData.Id_I)) {
					equipData = e;
					break;
				}
			}
		}
		Dictionary<string, object> param = new Dictionary<string, object>();
		param.Add("equipData", equipData);
		param.Add("uiRootType", uiRootType);
		init(param);
	}

	/// <summary>
	/// Current value and gain of each battle property, from the item now and after the refine.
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
	/// Rebuilds the screen when it shows again, as the item may have changed meanwhile.
	/// </summary>
	void OnEnable()
	{
		if (isInit) {
			refreshHeroEquip();
		}
	}
}
