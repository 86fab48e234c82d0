namespace com.model.bean.game.spec
{
/// <summary>
/// Bag capacity row: starting size, growth per increase, and hero prices.
/// </summary>
public class IBag
{
	public IBag()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// initialcapacity.
	/// </summary>
	public int InitCount
	{
		get;
		set;
	}

	/// <summary>
	/// eachincreasecapacity.
	/// </summary>
	public int InsertCount
	{
		get;
		set;
	}
	
	/// <summary>
	/// heroprice.
	/// </summary>
	public int[] HeroPrice
	{
		get;
		set;
	}
}
}
