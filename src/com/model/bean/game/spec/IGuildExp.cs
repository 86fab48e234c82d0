/*
 * Data record keyed by Id holding current and total experience as longs, plus an int task count.
 */
namespace com.model.bean.game.spec
{
public class IGuildExp
{
	public IGuildExp()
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
	public long CurExp
	{
		get;
		set;
	}

	/// <summary>
	/// uppergradeofexperience.
	/// </summary>
	public long TotalExp
	{
		get;
		set;
	}

	public int TaskNum
	{
		get;
		set;
	}
}
}
