using System;

namespace com.model.bean.game.spec
{
/// <summary>
/// Gift shop entry that links its award list to a diamond purchase id.
/// </summary>
public class IGiftShop
{
	public IGiftShop()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Sequence.
	/// </summary>
	public int Idx
	{
		get;
		set;
	}

	/// <summary>
	/// Content.
	/// </summary>
	public string[] Award
	{
		get;
		set;
	}

	/// <summary>
	/// Corresponding account purchase id.
	/// </summary>
	public string DiamondId
	{
		get;
		set;
	}

	/// <summary>
	/// totaltype.
	/// </summary>
	public int Type
	{
		get;
		set;
	}

	/// <summary>
	/// Background.
	/// </summary>
	public int BackGround
	{
		get;
		set;
	}
}
}
