namespace com.model.bean.game.spec
{
/// <summary>
/// friendfriendlyrankingpassagestrategy
/// </summary>
public class IDungeonFriendBoxPool
{
	public IDungeonFriendBoxPool()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// strategy.
	/// </summary>
	public string[] AwardPool
	{
		get;
		set;
	}

	/// <summary>
	/// Probability.
	/// </summary>
	public float[] Odds
	{
		get;
		set;
	}
}
}
