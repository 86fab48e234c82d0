using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Util;

/// <summary>
/// Combine screen for one kind of hero chip, opened with the DChip as param: the hero the chips
/// make, the chips owned against the number needed, the gold cost, the hero's stars, and which of
/// the two combine buttons to show. The combine buttons read chipData.
/// </summary>
public class UIHeroChipSyntheticController : UIController
{
	public UILabel heroName;
	public UILabel hasChipNum;
	public UILabel needChipNum;
	public UILabel costMoney;

	/// <summary>
	/// Star row with children "1" to "5".
	/// </summary>
	public Transform starTrans;

	/// <summary>
	/// Button shown when the chips or the gold fall short; it tells which.
	/// </summary>
	public Transform canNotCompase;

	/// <summary>
	/// Button shown when the hero can be combined; it sends the combine.
	/// </summary>
	public Transform canCompase;

	public UITexture headTex;
	public UISprite qualityFrame;

	/// <summary>
	/// The chips to combine; their RefId is the hero's.
	/// </summary>
	public DChip chipData { get; set; }

	public override void init(object param)
	{
		transData = param;
		chipData = param as DChip;

		DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		IHero heroSpec = FennoDexApplication.getSpecItem<IHero>(chipData.RefId);

		heroName.text = JsonUtil.getString("ui.hero.name." + chipData.RefId);
		hasChipNum.text = chipData.ChipNum.ToString();
		needChipNum.text = heroSpec.NeedNum.ToString();
		costMoney.text = heroSpec.HeroComposePirce[0].ToString();

		for (int i = 1; i <= 5; i++)
		{
			starTrans.FindChild(i.ToString()).gameObject.SetActive(i <= heroSpec.Star);
		}

		// Combining needs both NeedNum chips and the first price entry in the first resource
		// (gold); equal amounts pass.
		bool canCompose = chipData.ChipNum >= heroSpec.NeedNum && playerProfile.CurRes[0] >= heroSpec.HeroComposePirce[0];
		canNotCompase.gameObject.SetActive(!canCompose);
		canCompase.gameObject.SetActive(canCompose);

		qualityFrame.spriteName = "pinzhik" + heroSpec.Quality.ToString();
		headTex.mainTexture = UIHeroController.generateHeroHeadTexture(heroSpec, true, UIRoleController.CS_HERO_HEAD);
	}

	/// <summary>
	/// The head texture is made for this screen, so it is freed with it.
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
