using System;

namespace com.model.bean.game.spec
{
/// <summary>
/// Diamond purchase option. Price is an int and CurrencySymbol is stored separately, and the total
/// granted is Diamond plus ExtraDiamond.
/// </summary>
public class IDiamondShop
{
	public IDiamondShop()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Sequence.
	/// </summary>
	public int Idx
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
	/// Exp.
	/// </summary>
	public int Exp
	{
		get;
		set;
	}

	/// <summary>
	/// Money.
	/// </summary>
	public string CurrencySymbol
	{
		get;
		set;
	}

	/// <summary>
	/// Price.
	/// </summary>
	public int Price
	{
		get;
		set;
	}
	
	/// <summary>
	/// Diamond.
	/// </summary>
	public int Diamond
	{
		get;
		set;
	}
	
	/// <summary>
	/// Extra diamond.
	/// </summary>
	public int ExtraDiamond
	{
		get;
		set;
	}
}
}
