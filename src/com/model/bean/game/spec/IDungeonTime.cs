namespace com.model.bean.game.spec
{
/// <summary>
/// Dungeon time option with its price list.
/// </summary>
public class IDungeonTime
{
	public IDungeonTime()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Time.
	/// </summary>
	public long Time
	{
		get;
		set;
	}

	/// <summary>
	/// remainingtimepricefountain.
	/// </summary>
	public int[] PriceList
	{
		get;
		set;
	}
}
}
