using System;

namespace com.model.bean.game.spec
{
/// <summary>
/// Arena robot row: preset heroes plus a level range from Lv1 to Lv2 used for random characters.
/// </summary>
public class IArenaRobotRank
{
	public IArenaRobotRank()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Type.
	/// </summary>
	public int Type
	{
		get;
		set;
	}

	/// <summary>
	/// Listforpreset hero.
	/// </summary>
	public string[] HeroList
	{
		get;
		set;
	}

	/// <summary>
	/// randomcharacterminimumlevel.
	/// </summary>
	public int Lv1
	{
		get;
		set;
	}

	/// <summary>
	/// randomcharacterupperlevel.
	/// </summary>
	public int Lv2
	{
		get;
		set;
	}
	
	/// <summary>
	/// randomscope.
	/// </summary>
	public string[] RandList
	{
		get;
		set;
	}
}
}
