namespace com.model.bean.game.spec
{
/// <summary>
/// One item row in the activity shop, with its draw price and diamond refresh price.
/// </summary>
public class IActivityShop
{
	public IActivityShop()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Goods.
	/// </summary>
	public string PropId
	{
		get;
		set;
	}
	
	/// <summary>
	/// GoodsNum.
	/// </summary>
	public int PropNum
	{
		get;
		set;
	}
	
	/// <summary>
	/// onceprice.
	/// </summary>
	public int DrawPrice
	{
		get;
		set;
	}
	
	/// <summary>
	/// Updatecostofdiamond.
	/// </summary>
	public int RefreshPrice
	{
		get;
		set;
	}
}
}
