namespace com.model.bean.game.spec
{
/// <summary>
/// Guardian level row: current and total experience with base properties.
/// </summary>
public class IGuardianExp
{
	public IGuardianExp()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Currentexperience.
	/// </summary>
	public int CurExp
	{
		get;
		set;
	}

	/// <summary>
	/// uppergradeofexperience.
	/// </summary>
	public int TotalExp
	{
		get;
		set;
	}

	/// <summary>
	/// BasicAttribute.
	/// </summary>
	public int[] BaseProperty
	{
		get;
		set;
	}
}
}
