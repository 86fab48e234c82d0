namespace com.model.bean.game.spec
{
/// <summary>
/// Guild icon change costs and VIP minimum.
/// </summary>
public class IGuildIcon
{
	public IGuildIcon()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Modifythecostoficon.
	/// </summary>
	public long[] Res
	{
		get;
		set;
	}

	/// <summary>
	/// Appliconcostofcomonetary.
	/// </summary>
	public long GuildRes
	{
		get;
		set;
	}
	
	/// <summary>
	/// VipModifythelowerlimit.
	/// </summary>
	public int VipLimit
	{
		get;
		set;
	}
}
}
