namespace com.model.bean.game.spec
{
/// <summary>
/// Daily sign-in reward for one VIP level.
/// </summary>
public class IDaySignIn
{
	public IDaySignIn()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// VIPLevel.
	/// </summary>
	public int VipLevel
	{
		get;
		set;
	}

	/// <summary>
	/// Includesthedailyreward.
	/// </summary>
	public string Award
	{
		get;
		set;
	}
}
}
