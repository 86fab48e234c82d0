namespace com.model.bean.game.spec
{
/// <summary>
/// Guildproductstorageconfigurationpool.
/// </summary>
public class IGuildShop
{
	public IGuildShop()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// ASSETStype.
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
