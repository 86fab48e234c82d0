namespace com.model.bean.game.spec
{
/// <summary>
/// Food quality effects: shorter cooking, chance of double output, and dining reward and hero odds.
/// </summary>
public class IFoodQulity
{
	public IFoodQulity()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Reducecookingtime.
	/// </summary>
	public float ReduceMakeFoodTime
	{
		get;
		set;
	}

	/// <summary>
	/// Doubledayhasaprobabilityof.
	/// </summary>
	public float OddsGetFoodDouble
	{
		get;
		set;
	}

	/// <summary>
	/// dayoutsourcingreplacementreward.
	/// </summary>
	public string[] DiningAwardList
	{
		get;
		set;
	}

	/// <summary>
	/// Replacethedayreward/-.
	/// </summary>
	public float[] DiningAwardOddsList
	{
		get;
		set;
	}

	/// <summary>
	/// dayoutsourcingappearanceofhero.
	/// </summary>
	public float DiningAwardHeroOdds
	{
		get;
		set;
	}

	/// <summary>
	/// Dayheroes/-.
	/// </summary>
	public float[] DiningHerodds
	{
		get;
		set;
	}

	/// <summary>
	/// dayoutsourcingheroesreplacement.
	/// </summary>
	public string[] DiningHeroList
	{
		get;
		set;
	}
}
}
