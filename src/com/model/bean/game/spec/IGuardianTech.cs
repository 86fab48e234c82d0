namespace com.model.bean.game.spec
{
/// <summary>
/// Guardian element technology: multipliers for hero, building, monster, warrior and priest values.
/// </summary>
public class IGuardianTech
{
	public IGuardianTech()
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
	/// HeroPropertiesincrease.
	/// </summary>
	public float HeroProperty
	{
		get;
		set;
	}

	/// <summary>
	/// Upgradebuildingtime reduced by.
	/// </summary>
	public float BuildingUpTime
	{
		get;
		set;
	}

	/// <summary>
	/// Monsterlife increased.
	/// </summary>
	public float MonsterHp
	{
		get;
		set;
	}

	/// <summary>
	/// Monsterattackincreased.
	/// </summary>
	public float MonsterPower
	{
		get;
		set;
	}

	/// <summary>
	/// Combatlife increased.
	/// </summary>
	public float WarriorHp
	{
		get;
		set;
	}

	/// <summary>
	/// Monsterdefenseincreased.
	/// </summary>
	public float MonsterDefend
	{
		get;
		set;
	}
	
	/// <summary>
	/// Priestincreased.
	/// </summary>
	public float PriestCure
	{
		get;
		set;
	}
}
}
