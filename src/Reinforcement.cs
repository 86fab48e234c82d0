using com.model.bean.game.spec;
using com.model.thrift.game;
using com.model.thrift.@global;
using FennoDex.Application;

/// <summary>
/// Equipment figures the client works out from the equipment table: the battle properties of an
/// item at its strengthen level, quality and star, and the cost of refining it to the next quality.
/// The property arrays follow the table's BattleProperty order (attack, health, physical defence,
/// magic defence, hit, dodge).
/// </summary>
public class Reinforcement
{
	private static Reinforcement instance;

	public static Reinforcement Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new Reinforcement();
			}
			return instance;
		}
	}

	/// <summary>
	/// The battle properties of a new item of this kind (level 0, quality 0, no stars): the table's
	/// BattleProperty, copied so the caller may change it.
	/// </summary>
	public float[] getNewBattleProperty(IEquip equipSpec)
	{
		return (float[])equipSpec.BattleProperty.Clone();
	}

	/// <summary>
	/// The battle properties of an owned item, truncated to int. Quality counts as
	/// EquipQualityLimit levels each, as on the strengthen screen: with a limit of 10, quality 2 and
	/// level 3 give level 23. Each level adds BattleIncrease, each full ten levels adds
	/// BattleIncreaseTen, and each star adds StarUpBattleIncrease to the table's BattleProperty.
	/// </summary>
	public int[] getBattleProperty(DEquip equipData)
	{
		IEquip equipSpec = FennoDexApplication.getSpecItem<IEquip>(equipData.RefId);
		DGlobalProfile globalProfile = FennoDexApplication.Instance.Variables["DGlobalProfile"] as DGlobalProfile;
		int qualityLimit = globalProfile == null ? 0 : globalProfile.EquipQualityLimit;
		int level = equipData.Level + qualityLimit * equipData.Quality;

		float[] baseProperty = equipSpec.BattleProperty;
		int[] result = new int[baseProperty.Length];
		for (int i = 0; i < baseProperty.Length; i++)
		{
			float value = baseProperty[i]
				+ valueAt(equipSpec.BattleIncrease, i) * level
				+ valueAt(equipSpec.BattleIncreaseTen, i) * (level / 10)
				+ valueAt(equipSpec.StarUpBattleIncrease, i) * equipData.Star;
			result[i] = (int)value;
		}
		return result;
	}

	/// <summary>
	/// What refining the item to its next quality costs, in the order of the table's QualityPrice
	/// (gold first): QualityPrice plus QualityPriceIncreae for each quality the item already has.
	/// </summary>
	public int[] getQualityPrice(DEquip equipData)
	{
		IEquip equipSpec = FennoDexApplication.getSpecItem<IEquip>(equipData.RefId);
		int[] basePrice = equipSpec.QualityPrice;
		int[] result = new int[basePrice.Length];
		for (int i = 0; i < basePrice.Length; i++)
		{
			int increase = equipSpec.QualityPriceIncreae != null && i < equipSpec.QualityPriceIncreae.Length ? equipSpec.QualityPriceIncreae[i] : 0;
			result[i] = basePrice[i] + increase * equipData.Quality;
		}
		return result;
	}

	/// <summary>
	/// The entry at index, or 0 where the table gives a shorter or no array.
	/// </summary>
	private static float valueAt(float[] values, int index)
	{
		if (values == null || index >= values.Length)
		{
			return 0f;
		}
		return values[index];
	}
}
