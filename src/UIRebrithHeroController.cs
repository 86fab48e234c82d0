using System.Collections.Generic;
using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;

/// <summary>
/// Hero rebirth screen, opened from the hero bag button. Its rebirth half shows the hero chosen in
/// the hero list (left in Variables as "reBirthHero"): its model under avatorAnchor as the child
/// "hero", the materials spent on it in girdTrans, and the reset button (back). RebrithHeroDelegate
/// sends the rebirth, then initBackMatals lists what came back in backGirdTrans. Its smelt half
/// shows in the slots of itemList the heroes and hero chips chosen in the smelt list (Variables
/// "smeltHeroList", entries "keyXcount", chip keys "c-" plus the chip RefId) and the hero souls they
/// give; the two auto buttons make that choice at once.
/// </summary>
public class UIRebrithHeroController : UIController
{
	/// <summary>
	/// Reset button, shown while a hero is chosen.
	/// </summary>
	public Transform back;

	/// <summary>
	/// Where the chosen hero's model stands, as the child "hero".
	/// </summary>
	public Transform avatorAnchor;
	public Object avatorPrefab;
	public Transform viewCamera;

	/// <summary>
	/// Materials spent on the chosen hero, one item each.
	/// </summary>
	public Transform girdTrans;

	/// <summary>
	/// Materials the last rebirth gave back, one item each.
	/// </summary>
	public Transform backGirdTrans;

	/// <summary>
	/// Item (UIAwardItemController) of the two material grids.
	/// </summary>
	public Object itemPrefab;

	/// <summary>
	/// Effect shown under the UI manager's rebirth particle root after a rebirth.
	/// </summary>
	public Object rebirthEffect;

	/// <summary>
	/// Smelt slots in order; entry i of smeltHeroList is shown in slot i.
	/// </summary>
	public List<UIHeroSmeltItemController> itemList = new List<UIHeroSmeltItemController>();

	/// <summary>
	/// Hero souls the chosen smelt entries give.
	/// </summary>
	public UILabel heroSoulNum;

	/// <summary>
	/// The hero to be reborn; null while none is chosen.
	/// </summary>
	public DHero heroData { get; set; }

	/// <summary>
	/// Heroes and chips chosen for smelting, as "keyXcount".
	/// </summary>
	public List<string> smeltHeroList { get; set; }

	/// <summary>
	/// Tab the smelt list opens on (UISmeltHeroListController.smeltType): the hero tab until a
	/// chip auto-smelt chose chips.
	/// </summary>
	public int openType { get; set; }

	private GameObject effectObj;
	private bool inited;

	/// <summary>
	/// Starts with no hero and no smelt choice; a choice left from an earlier visit is dropped.
	/// </summary>
	public override void init(object param)
	{
		transData = param;
		openType = (int)UISmeltHeroListController.smeltType.SMELT_HERO;
		for (int i = 0; i < itemList.Count; i++)
		{
			itemList[i].rootCtrl = this;
		}

		FennoDexApplication.Instance.Variables.Remove("reBirthHero");
		FennoDexApplication.Instance.Variables.Remove("smeltHeroList");
		heroData = null;
		initHero();
		smeltHeroList = new List<string>();
		initSmeltItems();
		initWillBackHeroSoul();

		// Set last, so OnEnable does nothing until the slots know this screen.
		inited = true;
	}

	/// <summary>
	/// The hero list and the smelt list leave their choice in Variables and close; it is taken up
	/// when this screen shows again.
	/// </summary>
	void OnEnable()
	{
		if (!inited)
		{
			return;
		}
		if (FennoDexApplication.Instance.Variables.ContainsKey("reBirthHero"))
		{
			heroData = FennoDexApplication.Instance.Variables["reBirthHero"] as DHero;
			FennoDexApplication.Instance.Variables.Remove("reBirthHero");
			initHero();
		}
		if (FennoDexApplication.Instance.Variables.ContainsKey("smeltHeroList"))
		{
			smeltHeroList = FennoDexApplication.Instance.Variables["smeltHeroList"] as List<string>;
			initSmeltItems();
			initWillBackHeroSoul();
		}
	}

	/// <summary>
	/// The rebirth effect sits under the UI manager, not under this screen, so it goes with it.
	/// </summary>
	new protected void OnDestroy()
	{
		if (effectObj != null)
		{
			Destroy(effectObj);
		}
		base.OnDestroy();
	}

	/// <summary>
	/// Shows heroData: its model and the materials spent on it, with the reset button. With no
	/// hero only the reset button is hidden; the caller clears the model and the grids.
	/// </summary>
	public void initHero()
	{
		back.gameObject.SetActive(heroData != null);
		if (heroData == null)
		{
			return;
		}

		Transform oldModel = avatorAnchor.FindChild("hero");
		if (oldModel != null)
		{
			DestroyImmediate(oldModel.gameObject);
		}
		GameObject model = Instantiate(avatorPrefab) as GameObject;
		LuaUtil.initGameObject(model, avatorAnchor, "hero");
		UIHeroController ctrl = model.GetComponent<UIHeroController>();
		ctrl.refCameraTrans = viewCamera;
		ctrl.setData(heroData);
		ctrl.setBaseAnimation("idle", 1.0f);
		ctrl.turnRight();

		initMaterials(girdTrans, heroData.Materials);
	}

	/// <summary>
	/// Called after the rebirth reply has been stored: the hero as it was still holds what was
	/// spent on it, which is what came back; then the reborn hero from the hero lists is shown.
	/// </summary>
	public void initBackMatals()
	{
		initMaterials(backGirdTrans, heroData.Materials);

		// One effect at a time: the reset button removes the first one.
		Transform psRoot = UIManager.Instance.uiPsRootRebirthHero;
		if (psRoot.childCount == 0)
		{
			effectObj = Instantiate(rebirthEffect) as GameObject;
			LuaUtil.initGameObject(effectObj, psRoot);
		}

		DHero reborn = findHero("HeroList");
		if (reborn == null)
		{
			reborn = findHero("HeroBagList");
		}
		if (reborn != null)
		{
			heroData = reborn;
			initHero();
		}
	}

	/// <summary>
	/// Totals the hero souls of the smelt choice: a hero gives its ISmeltHero Num; a chip gives its
	/// share of its hero's Num, NeedNum chips making one hero (e.g. Num 100, NeedNum 10, 3 chips
	/// give 30). Entries with no table row give nothing.
	/// </summary>
	public void initWillBackHeroSoul()
	{
		long soul = 0;
		for (int i = 0; i < smeltHeroList.Count; i++)
		{
			string[] entry = smeltHeroList[i].Split('X');
			string refId = entry[0];
			long num = long.Parse(entry[1]);
			bool isChip = refId.StartsWith("c-");
			if (isChip)
			{
				refId = refId.Substring(2);
			}

			ISmeltHero smeltSpec = FennoDexApplication.getSpecItem<ISmeltHero>(refId);
			if (smeltSpec == null)
			{
				continue;
			}
			if (isChip)
			{
				IHero heroSpec = FennoDexApplication.getSpecItem<IHero>(refId);
				if (heroSpec != null && heroSpec.NeedNum > 0)
				{
					soul += smeltSpec.Num * num / heroSpec.NeedNum;
				}
			}
			else
			{
				soul += smeltSpec.Num * num;
			}
		}
		heroSoulNum.text = soul.ToString();
	}

	/// <summary>
	/// Auto-smelt of heroes: chooses the free level 1 heroes of the two lowest qualities
	/// ("HeroBlueAndPurpleListSortLimitLv"), one per RefId, as many as there are slots.
	/// </summary>
	public void onAutoSmellHero()
	{
		openType = (int)UISmeltHeroListController.smeltType.SMELT_HERO;
		List<string> choice = new List<string>();
		List<string> refIds = new List<string>();
		List<DHero> heroes = null;
		if (FennoDexApplication.Instance.Variables.ContainsKey("HeroBlueAndPurpleListSortLimitLv"))
		{
			heroes = FennoDexApplication.Instance.Variables["HeroBlueAndPurpleListSortLimitLv"] as List<DHero>;
		}
		if (heroes != null)
		{
			for (int i = 0; i < heroes.Count && choice.Count < itemList.Count; i++)
			{
				// The smelt list keys its choice by RefId, so a RefId is chosen once.
				if (!refIds.Contains(heroes[i].RefId))
				{
					refIds.Add(heroes[i].RefId);
					choice.Add(heroes[i].RefId + "X1");
				}
			}
		}
		setSmeltChoice(choice);
	}

	/// <summary>
	/// Auto-smelt of chips: chooses every chip of the lowest-quality kinds first
	/// ("HeroChipBlueAndPurpleListSort"), as many kinds as there are slots.
	/// </summary>
	public void onAutoSmellHeroChip()
	{
		openType = (int)UISmeltHeroListController.smeltType.SMELT_CHIP;
		List<string> choice = new List<string>();
		List<DChip> chips = null;
		if (FennoDexApplication.Instance.Variables.ContainsKey("HeroChipBlueAndPurpleListSort"))
		{
			chips = FennoDexApplication.Instance.Variables["HeroChipBlueAndPurpleListSort"] as List<DChip>;
		}
		if (chips != null)
		{
			for (int i = 0; i < chips.Count && choice.Count < itemList.Count; i++)
			{
				if (chips[i].ChipNum > 0)
				{
					choice.Add("c-" + chips[i].RefId + "X" + chips[i].ChipNum.ToString());
				}
			}
		}
		setSmeltChoice(choice);
	}

	/// <summary>
	/// Opens the hero soul shop, where the souls from smelting are spent.
	/// </summary>
	public void openShop()
	{
		GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
		evt.Param.Add("uiName", "UIShop-2");
		evt.Param.Add("bundleName", "Global");
		evt.Param.Add("param", "heroSoul");
		EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
	}

	/// <summary>
	/// Keeps the choice where the smelt list reads it, and shows it.
	/// </summary>
	private void setSmeltChoice(List<string> choice)
	{
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "smeltHeroList", choice);
		smeltHeroList = choice;
		initSmeltItems();
		initWillBackHeroSoul();
	}

	/// <summary>
	/// Fills the first slots with the smelt choice and empties the rest.
	/// </summary>
	private void initSmeltItems()
	{
		for (int i = 0; i < itemList.Count; i++)
		{
			if (i < smeltHeroList.Count)
			{
				Dictionary<string, object> param = new Dictionary<string, object>();
				param.Add("itemName", smeltHeroList[i]);
				itemList[i].InitItem(param);
			}
			else
			{
				itemList[i].setNoneState();
			}
		}
	}

	/// <summary>
	/// Rebuilds grid with one item per material, shown as "nameXcount".
	/// </summary>
	private void initMaterials(Transform grid, Dictionary<string, long> materials)
	{
		while (grid.childCount != 0)
		{
			DestroyImmediate(grid.GetChild(0).gameObject);
		}
		if (materials == null)
		{
			return;
		}

		int i = 0;
		foreach (KeyValuePair<string, long> material in materials)
		{
			GameObject item = Instantiate(itemPrefab) as GameObject;
			LuaUtil.initGameObject(item, grid, i.ToString());
			UIAwardItemController itemCtrl = item.GetComponent<UIAwardItemController>();
			Dictionary<string, object> param = new Dictionary<string, object>();
			param.Add("itemName", material.Key + "X" + material.Value.ToString());
			itemCtrl.InitItem(param);
			i++;
		}
	}

	/// <summary>
	/// The hero of heroData's Id in the given hero list, or null.
	/// </summary>
	private DHero findHero(string listName)
	{
		List<DHero> heroes = null;
		if (FennoDexApplication.Instance.Variables.ContainsKey(listName))
		{
			heroes = FennoDexApplication.Instance.Variables[listName] as List<DHero>;
		}
		if (heroes == null)
		{
			return null;
		}
		return LuaUtil.getValueWithIdFromList(heroes, "Id_I", heroData.Id_I) as DHero;
	}
}
