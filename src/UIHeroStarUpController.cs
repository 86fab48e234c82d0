using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Util;

/// <summary>
/// Star-up screen for one hero, opened from the hero info screen with the DHero as param. Its five
/// slots "1di" to "5di" are filled through the activation popup: the four chip slots each take a
/// quarter of the star-up table's ChipNum of the hero's chips, the fifth takes StarUpProp[1] of the
/// prop StarUpProp[0]. The screen keeps the hero and its star-up entry for that popup, which kind of
/// slot was clicked (isChip), and plays the fill effect on a slot the server accepted.
/// </summary>
public class UIHeroStarUpController : UIController
{
	public UILabel heroName;

	/// <summary>
	/// Star row with children "1" to "5".
	/// </summary>
	public Transform starRoot;

	/// <summary>
	/// The five slots in order, "1di" to "5di".
	/// </summary>
	public Transform[] slotAnchors;

	/// <summary>
	/// Fill effects: 0 for a chip slot, 1 for the prop slot.
	/// </summary>
	public Object[] effectPrefabs;

	/// <summary>
	/// The hero shown; the activation reply replaces it, possibly with null.
	/// </summary>
	public DHero heroData { get; set; }

	/// <summary>
	/// Star-up table entry of the hero's star and enhancement level, "star-3-2" for star 3 and
	/// level 2.
	/// </summary>
	public IHeroStarUp starUpSpec { get; private set; }

	/// <summary>
	/// True when the clicked slot is a chip slot, false for the prop slot.
	/// </summary>
	public bool isChip { get; set; }

	public override void init(object param)
	{
		transData = param;
		heroData = param as DHero;
		initHero();
	}

	/// <summary>
	/// Plays effect effectIndex on slot slotIndex (0 to 4), then shows the hero the reply left in
	/// heroData, when there is one.
	/// </summary>
	public void playEffect(int effectIndex, int slotIndex)
	{
		GameObject effect = Instantiate(effectPrefabs[effectIndex]) as GameObject;
		LuaUtil.initGameObject(effect, slotAnchors[slotIndex]);

		if (heroData != null)
		{
			initHero();
		}
	}

	private void initHero()
	{
		starUpSpec = FennoDexApplication.getSpecItem<IHeroStarUp>("star-" + heroData.Star.ToString() + "-" + heroData.QhLevel.ToString());

		heroName.text = JsonUtil.getString("ui.hero.name." + heroData.RefId);
		for (int i = 1; i <= 5; i++)
		{
			starRoot.FindChild(i.ToString()).gameObject.SetActive(i <= heroData.Star);
		}
	}
}
