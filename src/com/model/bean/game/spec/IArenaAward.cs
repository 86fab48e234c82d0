/*
 * Data record keyed by Id that holds a list of arena award ids.
 */
namespace com.model.bean.game.spec
{
public class IArenaAward
{
	public IArenaAward()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// daylyreward.
	/// </summary>
	public string[] AwardIdList
	{
		get;
		set;
	}
}
}
