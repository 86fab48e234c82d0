namespace com.model.bean.game.spec
{
/// <summary>
/// Dish definition: kitchen level, quality, ingredients, cook time and buffs for heroes, team and
/// scene monsters.
/// </summary>
public class IFood
{
	public IFood()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// FoodIcon.
	/// </summary>
	public string Icon
	{
		get;
		set;
	}

	/// <summary>
	/// ChefceremonytableIcon.
	/// </summary>
	public string LogoIcon
	{
		get;
		set;
	}

	/// <summary>
	/// Kitchenlevel.
	/// </summary>
	public int KitchenLevel
	{
		get;
		set;
	}

	/// <summary>
	/// quality.
	/// </summary>
	public int Quality
	{
		get;
		set;
	}

	/// <summary>
	/// Sellingprice.
	/// </summary>
	public int SalePrice
	{
		get;
		set;
	}

	/// <summary>
	/// Defaultstatus (1 fornotunlocked).
	/// </summary>
	public int Defaultflag
	{
		get;
		set;
	}

	/// <summary>
	/// Consumerawmaterials.
	/// </summary>
	public string[] NeedItemList
	{
		get;
		set;
	}

	/// <summary>
	/// Cookingtime.
	/// </summary>
	public int MakeTime
	{
		get;
		set;
	}

	/// <summary>
	/// hero(4) BUFF.
	/// </summary>
	public string[] HeroBuff
	{
		get;
		set;
	}

	/// <summary>
	/// Team(5) Buff.
	/// </summary>
	public float TeamBuff
	{
		get;
		set;
	}
	
	/// <summary>
	/// Scenemonster(6) Buff.
	/// </summary>
	public string MonsterBuff
	{
		get;
		set;
	}
	
	/// <summary>
	/// Guardiansatiety.
	/// </summary>
	public int GuardianSatiation
	{
		get;
		set;
	}
}
}
