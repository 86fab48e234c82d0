namespace com.model.bean.game.spec
{
/// <summary>
/// random dungeon reward strategy
/// </summary>
public class IDungeonBoxPool
{
	public IDungeonBoxPool()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Pool1.
	/// </summary>
	public string[] AwardPool1
	{
		get;
		set;
	}

	/// <summary>
	/// Pool1probability.
	/// </summary>
	public float[] Odds1
	{
		get;
		set;
	}

	/// <summary>
	/// Pool2.
	/// </summary>
	public string[] AwardPool2
	{
		get;
		set;
	}

	/// <summary>
	/// Pool2probability.
	/// </summary>
	public float[] Odds2
	{
		get;
		set;
	}

	/// <summary>
	/// Pool3.
	/// </summary>
	public string[] AwardPool3
	{
		get;
		set;
	}

	/// <summary>
	/// Pool3probability.
	/// </summary>
	public float[] Odds3
	{
		get;
		set;
	}

	/// <summary>
	/// Pool4.
	/// </summary>
	public string[] AwardPool4
	{
		get;
		set;
	}

	/// <summary>
	/// Pool4probability.
	/// </summary>
	public float[] Odds4
	{
		get;
		set;
	}

	/// <summary>
	/// Material separationprobability.
	/// </summary>
	public float[] QualityOdds
	{
		get;
		set;
	}

	/// <summary>
	/// Materialhostcoefficient.
	/// </summary>
	public float[] Coefficient
	{
		get;
		set;
	}

	/// <summary>
	/// Materialopencount.
	/// </summary>
	public int[] Num
	{
		get;
		set;
	}
	
	/// <summary>
	/// Materialnumberrequired.
	/// </summary>
	public long[] OpenBoxCum
	{
		get;
		set;
	}
}
}
