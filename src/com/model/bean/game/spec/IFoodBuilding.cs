namespace com.model.bean.game.spec
{
/// <summary>
/// Kitchen building level: cost, upgrade time and materials, stove and menu limits, and menu
/// purchase terms.
/// </summary>
public class IFoodBuilding
{
	public IFoodBuilding()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Scene.
	/// </summary>
	public string Prefab
	{
		get;
		set;
	}

	/// <summary>
	/// Level.
	/// </summary>
	public int Level
	{
		get;
		set;
	}

	/// <summary>
	/// Price.
	/// </summary>
	public string BuildPrice
	{
		get;
		set;
	}

	/// <summary>
	/// Timeforupgrading.
	/// </summary>
	public int UpgradeDuration
	{
		get;
		set;
	}

	/// <summary>
	/// Upgradingmaterial.
	/// </summary>
	public string[] UpgradeNneedItemList
	{
		get;
		set;
	}

	/// <summary>
	/// Cookinglimit.
	/// </summary>
	public int StoveNum
	{
		get;
		set;
	}

	/// <summary>
	/// Menuseatinglimit.
	/// </summary>
	public int FoodNum
	{
		get;
		set;
	}

	/// <summary>
	/// Purchasingthecostofthemenumethod.
	/// </summary>
	public string BuyTablePrice
	{
		get;
		set;
	}
	
	/// <summary>
	/// Purchasingthemenuoflevel.
	/// </summary>
	public int VipTableLevel
	{
		get;
		set;
	}
}
}
