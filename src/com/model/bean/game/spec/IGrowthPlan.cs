namespace com.model.bean.game.spec
{
/// <summary>
/// Fundsplan.
/// </summary>
public class IGrowthPlan
{
	public IGrowthPlan()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Cost.
	/// </summary>
	public int[] Price
	{
		get;
		set;
	}

	/// <summary>
	/// purchasesVIPLevellimit.
	/// </summary>
	public int VipLvLimit
	{
		get;
		set;
	}
}
}
