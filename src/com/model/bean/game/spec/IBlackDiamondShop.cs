/*
 * Data record keyed by Id listing prop ids and the single price needed to buy them.
 */
namespace com.model.bean.game.spec
{
public class IBlackDiamondShop
{
	public IBlackDiamondShop()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Listofprops.
	/// </summary>
	public string[] PropId
	{
		get;
		set;
	}

	/// <summary>
	/// Thepricerequiredforpurchase.
	/// </summary>
	public int BlackDiamondNum
	{
		get;
		set;
	}
}
}
