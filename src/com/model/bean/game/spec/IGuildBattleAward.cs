using System;

namespace com.model.bean.game.spec
{
/// <summary>
/// Guildandbigcoupsrewards.
/// </summary>
public class IGuildBattleAward
{
	public IGuildBattleAward()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// reward.
	/// </summary>
	public int Type
	{
		get;
		set;
	}

	/// <summary>
	/// Reportreward.
	/// </summary>
	public string[] AwardList
	{
		get;
		set;
	}
}
}
