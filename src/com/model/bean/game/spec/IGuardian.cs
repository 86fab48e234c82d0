namespace com.model.bean.game.spec
{
/// <summary>
/// Guardian definition: element, model, attack effects, AI start time, skill cooldowns per level,
/// and attack speed.
/// </summary>
public class IGuardian
{
	public IGuardian()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Elemental.
	/// </summary>
	public int Element
	{
		get;
		set;
	}

	/// <summary>
	/// Prefab.
	/// </summary>
	public string Prefab
	{
		get;
		set;
	}

	/// <summary>
	/// animation.
	/// </summary>
	public string Animation
	{
		get;
		set;
	}

	/// <summary>
	/// Commonattackeffect.
	/// </summary>
	public string[] AttackEffect1
	{
		get;
		set;
	}

	/// <summary>
	/// Commonattackeffect (SecondabilityorThirdability).
	/// </summary>
	public string[] AttackEffect2
	{
		get;
		set;
	}

	/// <summary>
	/// Durationofeffect.
	/// </summary>
	public int TimeLimit
	{
		get;
		set;
	}

	/// <summary>
	/// Enablethetimeofadvance.
	/// </summary>
	public int TimeStartAI
	{
		get;
		set;
	}

	/// <summary>
	/// Guardianskillscooldown.
	/// </summary>
	public int[] SkillInterval
	{
		get;
		set;
	}
	
	/// <summary>
	/// eachlevelskillslist.
	/// </summary>
	public string[] SkillList
	{
		get;
		set;
	}
	
	/// <summary>
	/// Averageattacktimeladder.
	/// </summary>
	public float AttackSpeed
	{
		get;
		set;
	}
}
}
