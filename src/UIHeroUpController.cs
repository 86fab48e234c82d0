using System.Collections.Generic;
using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Util;

/// <summary>
/// Break-through screen for one hero, opened from the hero info screen with the DHero as param: the
/// hero's enhancement level now and after the break, and what the next break costs from the break
/// table (heroBreakSpec): BreakProp[1] of the prop BreakProp[0], ChipNum of the hero's own chips
/// ("yinghun") and Gold. The break reply sets heroData, which shows the new hero.
/// </summary>
public class UIHeroUpController : UIController
{
	public UILabel heroName;

	/// <summary>
	/// Enhancement level now, "+N".
	/// </summary>
	public UILabel qhLevel;

	/// <summary>
	/// Enhancement level after the break, "+N".
	/// </summary>
	public UILabel nextQhLevel;

	/// <summary>
	/// Owned and needed props, "owned/needed", coloured by whether there are enough.
	/// </summary>
	public UILabel propNum;

	/// <summary>
	/// Owned and needed chips of the hero, "owned/needed", coloured likewise.
	/// </summary>
	public UILabel chipNum;

	/// <summary>
	/// Gold the break costs, coloured by whether the player has it.
	/// </summary>
	public UILabel goldNum;

	private DHero hero;

	/// <summary>
	/// The hero shown; setting it shows it again with the break that comes next.
	/// </summary>
	public DHero heroData
	{
		get { return hero; }
		set
		{
			hero = value;
			initHero();
		}
	}

	/// <summary>
	/// Break table entry of the next enhancement level (keyed by that level, as the success screen
	/// reads the level reached); null when the hero is at the top.
	/// </summary>
	public IHeroBreak heroBreakSpec { get; private set; }

	public override void init(object param)
	{
		transData = param;
		heroData = param as DHero;
	}

	private void initHero()
	{
		int nextLevel = heroData.QhLevel + 1;
		heroBreakSpec = FennoDexApplication.getSpecItem<IHeroBreak>(nextLevel.ToString());

		heroName.text = JsonUtil.getString("ui.hero.name." + heroData.RefId);
		qhLevel.text = "+" + heroData.QhLevel.ToString();
		if (heroBreakSpec == null)
		{
			nextQhLevel.text = string.Empty;
			propNum.text = string.Empty;
			chipNum.text = string.Empty;
			goldNum.text = string.Empty;
			return;
		}
		nextQhLevel.text = "+" + nextLevel.ToString();

		int needProp = int.Parse(heroBreakSpec.BreakProp[1]);
		int haveProp = 0;
		List<DProp> propList = FennoDexApplication.Instance.Variables["PropList"] as List<DProp>;
		DProp prop = LuaUtil.getValueWithIdFromList(propList, "RefId", heroBreakSpec.BreakProp[0]) as DProp;
		if (prop != null)
		{
			haveProp = prop.PropNum;
		}
		setCost(propNum, haveProp, needProp);

		int haveChip = 0;
		List<DChip> chipList = FennoDexApplication.Instance.Variables["HeroChipList"] as List<DChip>;
		DChip chip = LuaUtil.getValueWithIdFromList(chipList, "RefId", heroData.RefId) as DChip;
		if (chip != null)
		{
			haveChip = chip.ChipNum;
		}
		setCost(chipNum, haveChip, heroBreakSpec.ChipNum);

		DPlayerProfile profile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		goldNum.text = heroBreakSpec.Gold.ToString();
		goldNum.color = profile.CurRes[0] >= heroBreakSpec.Gold ? K0Util.ENOUGH_COLOR : K0Util.NOT_ENOUGH_COLOR;
	}

	/// <summary>
	/// "owned/needed", in the enough colour when owned reaches needed.
	/// </summary>
	private void setCost(UILabel label, int have, int need)
	{
		label.text = have.ToString() + "/" + need.ToString();
		label.color = have >= need ? K0Util.ENOUGH_COLOR : K0Util.NOT_ENOUGH_COLOR;
	}
}
