namespace com.model.bean.game.spec
{
/// <summary>
/// Guardian training range from MinProperty to MaxProperty, with its cost in items, guild funds and
/// contribution.
/// </summary>
public class IGuardianCultivate
{
	public IGuardianCultivate()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// dataminimum.
	/// </summary>
	public int[] MinProperty
	{
		get;
		set;
	}

	/// <summary>
	/// datamaximum.
	/// </summary>
	public int[] MaxProperty
	{
		get;
		set;
	}

	/// <summary>
	/// Expendedsibnies.
	/// </summary>
	public string Consume
	{
		get;
		set;
	}

	/// <summary>
	/// Guildfunding.
	/// </summary>
	public int GuildRes
	{
		get;
		set;
	}
	
	/// <summary>
	/// Contributionvalue.
	/// </summary>
	public int Contribution
	{
		get;
		set;
	}
}
}
