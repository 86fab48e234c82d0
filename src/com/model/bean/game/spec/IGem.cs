using System;

namespace com.model.bean.game.spec
{
/// <summary>
/// Gem row: type, quality, next gem id, and upgrade and selling costs.
/// </summary>
public class IGem
{
	public IGem()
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
	/// quality.
	/// </summary>
	public int Quality
	{
		get;
		set;
	}

	/// <summary>
	/// Upgradeonid.
	/// </summary>
	public string UpgradeId
	{
		get;
		set;
	}

	/// <summary>
	/// Upgradingconsumption.
	/// </summary>
	public int UpgradeNeeds
	{
		get;
		set;
	}

	/// <summary>
	/// Upgradingcost.
	/// </summary>
	public int[] UpgradePrice
	{
		get;
		set;
	}
	
	/// <summary>
	/// Sellingpriceofthecurrencyrequired.
	/// </summary>
	public int[] SalePrice
	{
		get;
		set;
	}
}
}
