using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;

/// <summary>
/// One kind of hero chip in the chip screen's hero grid (UIEquipChipController): the hero's head
/// and quality frame, the chips owned against the number the hero needs, and the hero's stars, as
/// the equip chip icon shows them for equipment.
/// </summary>
public class UIHeroChipItemController : UIController
{
	/// <summary>
	/// Most stars a hero shows (the star row holds "xing-1" to "xing-5").
	/// </summary>
	private const int MAX_STAR = 5;

	public UITexture headTex;
	public UISprite qualityFrame;

	/// <summary>
	/// Chips needed to combine the hero.
	/// </summary>
	public UILabel needNum;

	/// <summary>
	/// Chips of this kind the player owns.
	/// </summary>
	public UILabel nowNum;

	/// <summary>
	/// Star row with children "xing-1" to "xing-5".
	/// </summary>
	public Transform star;

	/// <summary>
	/// Table entry of the hero the chips make; the chip screen sets it before setData.
	/// </summary>
	public IHero heroSpec { get; set; }

	/// <summary>
	/// The chip screen the item sits in.
	/// </summary>
	public UIEquipChipController uiRoot { get; set; }

	/// <summary>
	/// Shows the chip against heroSpec, which must be set first.
	/// </summary>
	public void setData(DChip chipData)
	{
		nowNum.text = chipData.ChipNum.ToString();
		needNum.text = heroSpec.NeedNum.ToString();

		for (int i = 1; i <= MAX_STAR; i++)
		{
			star.FindChild("xing-" + i).gameObject.SetActive(i <= heroSpec.Star);
		}

		qualityFrame.spriteName = "pinzhik" + heroSpec.Quality.ToString();
		headTex.mainTexture = UIHeroController.generateHeroHeadTexture(heroSpec, true, UIRoleController.CS_HERO_HEAD);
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
}
