namespace com.model.bean.game.spec
{
/// <summary>
/// Channel row linking a channel id and name to a purchase check amount.
/// </summary>
public class IChannel
{
	public IChannel()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// ChannelId.
	/// </summary>
	public string Pfid
	{
		get;
		set;
	}

	/// <summary>
	/// Channelname.
	/// </summary>
	public string Pfname
	{
		get;
		set;
	}

	/// <summary>
	/// Howmuchmoneyispurchased (Unit: dollars).
	/// </summary>
	public int CheckAmuont
	{
		get;
		set;
	}
}
}
