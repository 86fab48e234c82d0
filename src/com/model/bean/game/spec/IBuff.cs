namespace com.model.bean.game.spec
{
/// <summary>
/// Buff definition. Each of Param1 to Param3 has a matching increment ParaInc1 to ParaInc3, just as
/// Duration is paired with DunrationIncrease.
/// </summary>
public class IBuff
{
	public IBuff()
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
	/// Continuationtime.
	/// </summary>
	public float Duration
	{
		get;
		set;
	}

	/// <summary>
	/// Durationincrement.
	/// </summary>
	public float DunrationIncrease
	{
		get;
		set;
	}

	/// <summary>
	/// Effecttype.
	/// </summary>
	public int EffectType
	{
		get;
		set;
	}

	/// <summary>
	/// Buff.
	/// </summary>
	public int BuffType
	{
		get;
		set;
	}

	/// <summary>
	/// Attribute1.
	/// </summary>
	public float Param1
	{
		get;
		set;
	}
	
	/// <summary>
	/// Attribute2.
	/// </summary>
	public float Param2
	{
		get;
		set;
	}
	
	/// <summary>
	/// Attribute3.
	/// </summary>
	public float Param3
	{
		get;
		set;
	}
	
	/// <summary>
	/// Attribute1increment.
	/// </summary>
	public float ParaInc1
	{
		get;
		set;
	}
	
	/// <summary>
	/// Attribute2increment.
	/// </summary>
	public float ParaInc2
	{
		get;
		set;
	}
	
	/// <summary>
	/// Attribute3increment.
	/// </summary>
	public float ParaInc3
	{
		get;
		set;
	}
	
	/// <summary>
	/// HUDeffect.
	/// </summary>
	public string[] AnimEffect
	{
		get;
		set;
	}
	
	/// <summary>
	/// HUDwords.
	/// </summary>
	public string[] TextEffect
	{
		get;
		set;
	}
}
}
