using UnityEngine;
using com.model.thrift.game;
using com.model.thrift.@global;
using com.model.bean.game.spec;
using FennoDex.Application;

/// <summary>
/// Icon of one piece of a hero's equipment: its picture and its strengthen level ("+N"). It keeps
/// the equipment and its hero for the detail popup it opens, and tells that popup whether the
/// item can be strengthened, refined or starred up now.
/// </summary>
public class UIEquipIconController : UIController
{
	public UISprite uiEquipicon;

	public UILabel reinforce;

	/// <summary>
	/// The equipment shown.
	/// </summary>
	public DEquip equipData { get; set; }

	/// <summary>
	/// Table entry of the equipment shown.
	/// </summary>
	public IEquip equipSpec { get; set; }

	/// <summary>
	/// The hero wearing the equipment, set by the screen after setInfo; null when the screen has none.
	/// </summary>
	public DHero heroData { get; set; }

	/// <summary>
	/// Name of the screen object the icon sits on.
	/// </summary>
	public string rootName { get; set; }

	/// <summary>
	/// Stars an item can have at most (the star rows hold "xing-1" to "xing-5").
	/// </summary>
	private const int MAX_STAR = 5;

	public void setInfo(DEquip equipData, IEquip equipSpec)
	{
		this.equipData = equipData;
		this.equipSpec = equipSpec;

		// The reinforce label is optional; level 0 shows no "+N".
		if (reinforce != null) {
			if (equipData.Level != 0) {
				reinforce.text = "+" + equipData.Level.ToString();
			} else {
				reinforce.text = string.Empty;
			}
		}
		uiEquipicon.spriteName = equipSpec.Icon;
	}

	/// <summary>
	/// True when the item can be strengthened: its combined level (level plus EquipQualityLimit per
	/// quality, as on the strengthen screen) is below the table's ReinforcementUpMax and it does not
	/// have to be refined first.
	/// </summary>
	public bool isCanQh
	{
		get {
			if (equipData == null || equipSpec == null) {
				return false;
			}
			return combinedLevel() < equipSpec.ReinforcementUpMax && !isCanJL;
		}
	}

	/// <summary>
	/// True when the item has reached the top of its quality band and must be refined to go on: the
	/// same test the strengthen screen uses to show its advance button (e.g. limit 10, quality 1,
	/// combined level 20), while the level is still below the hero's max level.
	/// </summary>
	public bool isCanJL
	{
		get {
			if (equipData == null || heroData == null) {
				return false;
			}
			DGlobalProfile globalProfile = FennoDexApplication.Instance.Variables["DGlobalProfile"] as DGlobalProfile;
			IHero heroInfo = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);
			if (globalProfile == null || heroInfo == null) {
				return false;
			}
			int limit = globalProfile.EquipQualityLimit;
			int level = combinedLevel();
			return level == limit * (equipData.Quality + 1) && level % limit == 0 && level < heroInfo.MaxLevel;
		}
	}

	/// <summary>
	/// True while the item has fewer than the most stars.
	/// </summary>
	public bool isCanSX
	{
		get {
			return equipData != null && equipData.Star < MAX_STAR;
		}
	}

	private int combinedLevel()
	{
		DGlobalProfile globalProfile = FennoDexApplication.Instance.Variables["DGlobalProfile"] as DGlobalProfile;
		int limit = globalProfile == null ? 0 : globalProfile.EquipQualityLimit;
		return equipData.Level + limit * equipData.Quality;
	}
}
