namespace com.model.bean.game.spec
{
/// <summary>
/// Guild diamond shop item, laid out the same as the activity shop.
/// </summary>
public class IGuildDiamondShop
{
	public IGuildDiamondShop()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// ASSETSType.
	/// </summary>
	public string PropId
	{
		get;
		set;
	}

	/// <summary>
	/// ASSETSnumber.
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
