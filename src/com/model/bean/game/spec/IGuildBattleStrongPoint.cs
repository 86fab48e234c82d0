using System;

namespace com.model.bean.game.spec
{
/// <summary>
/// Guild war stronghold: type, guard NPC and rewards.
/// </summary>
public class IGuildBattleStrongPoint
{
	public IGuildBattleStrongPoint()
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
	/// Guild guardian.
	/// </summary>
	public string NpcGuardian
	{
		get;
		set;
	}

	/// <summary>
	/// Ganweihuodebonusesreward.
	/// </summary>
	public string[] AwardList
	{
		get;
		set;
	}
}
}
