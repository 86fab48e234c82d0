/*
 * Data record keyed by Id that holds the award strings for a day.
 */
namespace com.model.bean.game.spec
{
public class IAttendance
{
	public IAttendance()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// dayaward.
	/// </summary>
	public string[] Award
	{
		get;
		set;
	}
}
}
