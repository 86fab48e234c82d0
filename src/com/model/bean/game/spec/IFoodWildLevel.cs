using System;

namespace com.model.bean.game.spec
{
/// <summary>
/// Wild scene level: bubble and monster chances, monster list, and monster and box rewards with
/// matching odds.
/// </summary>
public class IFoodWildLevel
{
	public IFoodWildLevel()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// CopyAttribute.
	/// </summary>
	public int Attribute
	{
		get;
		set;
	}

	/// <summary>
	/// Sceneserial number.
	/// </summary>
	public int Layer
	{
		get;
		set;
	}

	/// <summary>
	/// Scene category.
	/// </summary>
	public int LayerType
	{
		get;
		set;
	}

	/// <summary>
	/// coachingstatus.
	/// </summary>
	public int CarriageState
	{
		get;
		set;
	}

	/// <summary>
	/// bubbleprobability.
	/// </summary>
	public float BubbleProbability
	{
		get;
		set;
	}

	/// <summary>
	/// monsterprobability.
	/// </summary>
	public float MonsterOdds
	{
		get;
		set;
	}

	/// <summary>
	/// monster.
	/// </summary>
	public string[] MonsterList
	{
		get;
		set;
	}

	/// <summary>
	/// monsterreward.
	/// </summary>
	public string[] MonsterAwardIdList
	{
		get;
		set;
	}

	/// <summary>
	/// monsterrewardprobability.
	/// </summary>
	public float[] MonsterAwardOddsList
	{
		get;
		set;
	}

	/// <summary>
	/// Materialreward.
	/// </summary>
	public string[] BoxAwardIdList
	{
		get;
		set;
	}
	
	/// <summary>
	/// Materialrewardprobability.
	/// </summary>
	public float[] BoxAwardOddsList
	{
		get;
		set;
	}
}
}
