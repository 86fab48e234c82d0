namespace com.model.bean.game.spec
{
/// <summary>
/// The evolution of the guardian.
/// </summary>
public class IGuardianEvolution
{
	public IGuardianEvolution()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Evolutionstage.
	/// </summary>
	public int EvolutionStage
	{
		get;
		set;
	}

	/// <summary>
	/// UpgradeConsumptionofLoyaltypoint.
	/// </summary>
	public int Contribution
	{
		get;
		set;
	}

	/// <summary>
	/// perdayreward.
	/// </summary>
	public int[] PerAward
	{
		get;
		set;
	}

	/// <summary>
	/// Upgradethelevelrequired.
	/// </summary>
	public int NeedLevel
	{
		get;
		set;
	}

	public int Satiation
	{
		get;
		set;
	}

	/// <summary>
	/// Getettingsatiety.
	/// </summary>
	public string[] SatiationAwardList
	{
		get;
		set;
	}

	/// <summary>
	/// Upgraderequired.
	/// </summary>
	public int[] NeedProperty
	{
		get;
		set;
	}

	public int[,] NeedRes
	{
		get;
		set;
	}

	public int[] CommonResLimit
	{
		get;
		set;
	}
	
	public int[] DiamondResLimit
	{
		get;
		set;
	}
}
}
