using System;
using System.Collections.Generic;

namespace com.model.bean.game.spec
{

/// <summary>
/// Building level row: build cost, upgrade conditions, duration, VIP requirement, buffs and slot
/// prices.
/// </summary>
public class IBuilding
{
	public IBuilding()
	{
	}

	public string Id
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
	/// Icon.
	/// </summary>
	public string Icon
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
	/// Buildingtype.
	/// </summary>
	public int Type
	{
		get;
		set;
	}

	/// <summary>
	/// Constructionofstate.
	/// </summary>
	public int[] BuildPrice
	{
		get;
		set;
	}
	
	/// <summary>
	/// conditionforupgrading.
	/// </summary>
	public Dictionary<string, int> BuildingCondition
	{
		get;
		set;
	}
	
	/// <summary>
	/// bubble.
	/// </summary>
	public string[] UnderCondition
	{
		get;
		set;
	}
	
	/// <summary>
	/// Consumption.
	/// </summary>
	public int Rax
	{
		get;
		set;
	}
	
	/// <summary>
	/// Upgradetime.
	/// </summary>
	public int UpgradeDuration
	{
		get;
		set;
	}
	
	/// <summary>
	/// BuildingAttribute.
	/// </summary>
	public int[] BuildAttribute
	{
		get;
		set;
	}
	
	/// <summary>
	/// VIPLevel.
	/// </summary>
	public int OpenVipLevel
	{
		get;
		set;
	}
	
	/// <summary>
	/// Buff.
	/// </summary>
	public int BuffUnsure
	{
		get;
		set;
	}
	
	/// <summary>
	/// Energymine.
	/// </summary>
	public float Bonuses
	{
		get;
		set;
	}
	
	/// <summary>
	/// Listofbuff.
	/// </summary>
	public int[] BuffList
	{
		get;
		set;
	}
	
	/// <summary>
	/// Upgradedrequired.
	/// </summary>
	public string[] NeedAwardList
	{
		get;
		set;
	}
	
	/// <summary>
	/// ReConstructionrequired.
	/// </summary>
	public string[] RebuildNeedAwardList
	{
		get;
		set;
	}
	
	/// <summary>
	/// Pricetoexapandtheslot.
	/// </summary>
	public int[,] SlotPriceList
	{
		get;
		set;
	}
}
}
