using System.Collections.Generic;
using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Util;

/// <summary>
/// One kind of hero chip in the smelt list: its head, name and owned count, and how many of its
/// chips are chosen for smelting (seletChipNum). The choice is kept in the list's selectTable under
/// "c-" plus the chip RefId; the add and remove buttons change it one chip at a time.
/// </summary>
public class UIHeroChipListItemController : UIController
{
	/// <summary>
	/// At most this many heroes and chip kinds are chosen together, as in the hero items.
	/// </summary>
	private const int MAX_SELECT = 4;

	public UITexture headTex;
	public UISprite qualityFrame;
	public UILabel chipName;

	/// <summary>
	/// Chips of this kind the player owns.
	/// </summary>
	public UILabel chipNum;

	/// <summary>
	/// Chips of this kind chosen for smelting; always a whole number, which the buttons read back.
	/// </summary>
	public UILabel seletChipNum;

	/// <summary>
	/// The chip shown.
	/// </summary>
	public DChip heroChipData { get; set; }

	/// <summary>
	/// The smelt list holding the choice; set before setData.
	/// </summary>
	public UISmeltHeroListController uiRootCtrl { get; set; }

	/// <summary>
	/// Shows the chip. The list writes the chosen count before this when the chip was chosen
	/// already; otherwise none is chosen.
	/// </summary>
	public void setData(DChip chipData)
	{
		heroChipData = chipData;
		if (!uiRootCtrl.selectTable.ContainsKey(selectKey()))
		{
			seletChipNum.text = "0";
		}

		IHero heroSpec = FennoDexApplication.getSpecItem<IHero>(chipData.RefId);
		chipName.text = JsonUtil.getString("ui.hero.name." + chipData.RefId);
		chipNum.text = chipData.ChipNum.ToString();
		qualityFrame.spriteName = "pinzhik" + heroSpec.Quality.ToString();
		headTex.mainTexture = UIHeroController.generateHeroHeadTexture(heroSpec, true, UIRoleController.CS_HERO_HEAD);
	}

	/// <summary>
	/// Chooses one more chip, up to the owned count. A kind not chosen yet is refused once
	/// MAX_SELECT entries are chosen.
	/// </summary>
	public void onSelectSmellHeroChip()
	{
		Dictionary<string, int> selectTable = uiRootCtrl.selectTable;
		string key = selectKey();
		int curNum = int.Parse(seletChipNum.text);
		if (curNum >= heroChipData.ChipNum)
		{
			return;
		}

		if (selectTable.ContainsKey(key))
		{
			selectTable[key] = curNum + 1;
		}
		else
		{
			if (selectTable.Count >= MAX_SELECT)
			{
				return;
			}
			selectTable.Add(key, curNum + 1);
		}
		seletChipNum.text = (curNum + 1).ToString();
		uiRootCtrl.setSeletSate();
	}

	/// <summary>
	/// Takes one chip out of the choice; at none the kind leaves the choice.
	/// </summary>
	public void onCancelSmeltHeroChip()
	{
		Dictionary<string, int> selectTable = uiRootCtrl.selectTable;
		string key = selectKey();
		int curNum = int.Parse(seletChipNum.text);
		if (curNum <= 0)
		{
			return;
		}

		curNum--;
		if (curNum == 0)
		{
			selectTable.Remove(key);
		}
		else
		{
			selectTable[key] = curNum;
		}
		seletChipNum.text = curNum.ToString();
		uiRootCtrl.setSeletSate();
	}

	/// <summary>
	/// The head texture is made for this item, so it is freed with it.
	/// </summary>
	new protected void OnDestroy()
	{
		if (headTex.mainTexture != null)
		{
			Destroy(headTex.mainTexture);
			headTex.mainTexture = null;
		}
		base.OnDestroy();
	}

	private string selectKey()
	{
		return "c-" + heroChipData.RefId;
	}
}
