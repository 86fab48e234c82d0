using System;

namespace com.model.bean.game.spec
{
/// <summary>
/// Dungeon floor definition: scene, monster waves, reward limits, experience, per-minute rewards
/// and wave timing.
/// </summary>
public class IDungeon
{
	public IDungeon()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Icon.
	/// </summary>
	public string Icon
	{
		get;
		set;
	}

	/// <summary>
	/// CopyLevel.
	/// </summary>
	public int Layer
	{
		get;
		set;
	}

	/// <summary>
	/// CopyScene.
	/// </summary>
	public string Prefab
	{
		get;
		set;
	}

	/// <summary>
	/// CopyAttribute ([Energy|0,Gold|1]).
	/// </summary>
	public int Attribute
	{
		get;
		set;
	}

	/// <summary>
	/// Wavemonster.
	/// </summary>
	public string[] MonsterList
	{
		get;
		set;
	}

	/// <summary>
	/// Rewardlimit.
	/// </summary>
	public string[] AwardNumLimit
	{
		get;
		set;
	}

	/// <summary>
	/// CompleteKExperience.
	/// </summary>
	public long[] FullKExp
	{
		get;
		set;
	}

	/// <summary>
	/// CompleteHExperience.
	/// </summary>
	public long[] FullHExp
	{
		get;
		set;
	}

	/// <summary>
	/// FatigueKExperienceratioincreases.
	/// </summary>
	public long TiredKexp
	{
		get;
		set;
	}

	/// <summary>
	/// CopiesfriendlyhostconsiderationgamesfromGold.
	/// </summary>
	public long Gold
	{
		get;
		set;
	}

	/// <summary>
	/// perminutepassreward.
	/// </summary>
	public string[] PerMinuteAwardIdList
	{
		get;
		set;
	}

	/// <summary>
	/// minuteEquipment.
	/// </summary>
	public long[] Num1
	{
		get;
		set;
	}

	/// <summary>
	/// minutePhysical.
	/// </summary>
	public long[] Num2
	{
		get;
		set;
	}

	/// <summary>
	/// minutegold.
	/// </summary>
	public long[] Num3
	{
		get;
		set;
	}

	/// <summary>
	/// perminuteExperience.
	/// </summary>
	public long[] Num4
	{
		get;
		set;
	}

	/// <summary>
	/// specialreward1.
	/// </summary>
	public string SpecialAwardList1
	{
		get;
		set;
	}

	/// <summary>
	/// specialreward2.
	/// </summary>
	public string SpecialAwardList2
	{
		get;
		set;
	}

	/// <summary>
	/// specialreward3.
	/// </summary>
	public string SpecialAwardList3
	{
		get;
		set;
	}

	/// <summary>
	/// Corresponding dungeonboxpool.
	/// </summary>
	public string DungeonBoxRefId
	{
		get;
		set;
	}

	/// <summary>
	/// cleargamereward.
	/// </summary>
	public string[] AwardIdList
	{
		get;
		set;
	}

	/// <summary>
	/// special reward probability.
	/// </summary>
	public float[] SpecialOddsList
	{
		get;
		set;
	}

	/// <summary>
	/// wave attack pattern.
	/// </summary>
	public int[] AttackList
	{
		get;
		set;
	}
	
	/// <summary>
	/// waeattacktime.
	/// </summary>
	public long[] Time
	{
		get;
		set;
	}
}
}
