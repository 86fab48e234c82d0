using System;

namespace com.model.bean.game.spec
{
/// <summary>
/// Equipment definition: base battle attributes, increments, quality and star upgrade needs and
/// costs, set membership and drop rules.
/// </summary>
public class IEquip
{
	public IEquip()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Icon.
	/// </summary>
	public string Icon
	{
		get;
		set;
	}

	/// <summary>
	/// Type.
	/// </summary>
	public int Type
	{
		get;
		set;
	}

	/// <summary>
	/// Quality.
	/// </summary>
	public int Quality
	{
		get;
		set;
	}

	/// <summary>
	/// Star.
	/// </summary>
	public int Star
	{
		get;
		set;
	}

	/// <summary>
	/// Hosttransferredproperties.
	/// </summary>
	public string[] GiftList
	{
		get;
		set;
	}

	/// <summary>
	/// Battleattributes.
	/// </summary>
	public float[] BattleProperty
	{
		get;
		set;
	}

	/// <summary>
	/// Battleattributesincrement.
	/// </summary>
	public float[] BattleIncrease
	{
		get;
		set;
	}

	/// <summary>
	/// Battleattributesincrement.
	/// </summary>
	public float[] BattleIncreaseTen
	{
		get;
		set;
	}

	/// <summary>
	/// Qualityelevationprop.
	/// </summary>
	public string[,] QualityNeeds
	{
		get;
		set;
	}
	
	/// <summary>
	/// Starringrequiredprop.
	/// </summary>
	public string[,] StarUpNeeds
	{
		get;
		set;
	}
	
	/// <summary>
	/// Promotingstars.
	/// </summary>
	public float[] StarUpBattleIncrease
	{
		get;
		set;
	}
	
	/// <summary>
	/// StarellobeautefulProperties.
	/// </summary>
	public float[] StarUpExtendIncrease
	{
		get;
		set;
	}
	
	/// <summary>
	/// Promotingqualitycost.
	/// </summary>
	public int[] QualityPrice
	{
		get;
		set;
	}
	
	/// <summary>
	/// Promotingqualityincrement.
	/// </summary>
	public int[] QualityPriceIncreae
	{
		get;
		set;
	}
	
	/// <summary>
	/// upgradingstarsconsumept.
	/// </summary>
	public int[] StarUpPrice
	{
		get;
		set;
	}
	
	/// <summary>
	/// upgradingstarsincrement.
	/// </summary>
	public int[] StarUpPriceIncrease
	{
		get;
		set;
	}
	
	/// <summary>
	/// Upgradethemaximumnumberofallowed.
	/// </summary>
	public int ReinforcementUpMax
	{
		get;
		set;
	}
	
	/// <summary>
	/// Job.
	/// </summary>
	public int Job
	{
		get;
		set;
	}
	
	/// <summary>
	/// Element.
	/// </summary>
	public string[] ElementId
	{
		get;
		set;
	}
	
	/// <summary>
	/// Suitid.
	/// </summary>
	public string SuitId
	{
		get;
		set;
	}
	
	/// <summary>
	/// pieceofrequirete.
	/// </summary>
	public int NeedNum
	{
		get;
		set;
	}
	
	/// <summary>
	/// Fettingcost.
	/// </summary>
	public int[] EquipPrice
	{
		get;
		set;
	}
	
	/// <summary>
	/// Compositecost.
	/// </summary>
	public int[] ComposePrice
	{
		get;
		set;
	}
	
	/// <summary>
	/// Sceneequipmentdropidonpolicy.
	/// </summary>
	public string[] DropEquipLevel
	{
		get;
		set;
	}
	
	/// <summary>
	/// hero(0) / guardian(1).
	/// </summary>
	public int EquipType
	{
		get;
		set;
	}
}
}
