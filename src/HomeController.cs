using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using com.model.thrift.game;

/// <summary>
/// Controller of the Home scene, which shows either the player's own city or, after a visit, a
/// friend's (Variables "isFriendHome"). Its static getters read the cached player data from
/// FennoDexApplication.Instance.Variables: the player's own under the keys K0Util stores them
/// ("DPlayerProfile", "DCity", "HeroList" ...), a visited friend's under the "F-" keys the visit
/// stores ("F-DPlayerProfile", "F-DCity", "F-HeroList" ...). Each gives null when nothing is
/// stored.
/// </summary>
public class HomeController : SceneController
{
	/// <summary>
	/// Layout modes for adjustBuilding; 0 is a plain re-layout.
	/// </summary>
	public enum createType
	{
		HC_CREATE = 1,
	}

	/// <summary>
	/// The main UI object of the scene (it holds the UIMainController).
	/// </summary>
	public GameObject mainUIObject;

	public GameObject shop;

	public GameObject hotel;

	/// <summary>
	/// Anchor whose first child holds the kingdom season carriage.
	/// </summary>
	public GameObject carriage;

	/// <summary>
	/// Anchor of the buildings that activities point at.
	/// </summary>
	public Transform activityLocation;

	/// <summary>
	/// Height of the camera view in scene units.
	/// </summary>
	public float cameraSizeY;

	/// <summary>
	/// The building slot whose label shows when a new building can be built.
	/// </summary>
	public BuildingController buildMark;

	/// <summary>
	/// Each underground layer's dungeon, by its layer.
	/// </summary>
	public Dictionary<int, DungeonController> underTable = new Dictionary<int, DungeonController>();

	private DCity _data;

	/// <summary>
	/// The city shown: the last one given to setData, else the stored city of the home shown.
	/// </summary>
	public DCity data
	{
		get
		{
			if (_data == null)
			{
				_data = getCity(isFriendHome());
			}
			return _data;
		}
	}

	public void setData(DCity city)
	{
		_data = city;
	}

	/// <summary>The player's own profile.</summary>
	public static DPlayerProfile getPlayerProfile()
	{
		return getPlayerProfile(false);
	}

	public static DPlayerProfile getPlayerProfile(bool isFriend)
	{
		return getVariable(isFriend ? "F-DPlayerProfile" : "DPlayerProfile") as DPlayerProfile;
	}

	public static DCity getCity(bool isFriend)
	{
		return getVariable(isFriend ? "F-DCity" : "DCity") as DCity;
	}

	public static DKingdom getKingdom(bool isFriend)
	{
		return getVariable(isFriend ? "F-DKingdom" : "DKingdom") as DKingdom;
	}

	public static DFoodCity getFoodCity(bool isFriend)
	{
		return getVariable(isFriend ? "F-FoodCity" : "DFoodCity") as DFoodCity;
	}

	public static List<DBuilding> getBuildingList(bool isFriend)
	{
		return getVariable(isFriend ? "F-BuildingList" : "BuildingList") as List<DBuilding>;
	}

	public static List<DDungeon> getDungeonList(bool isFriend)
	{
		return getVariable(isFriend ? "F-DungeonList" : "DungeonList") as List<DDungeon>;
	}

	public static List<DHero> getHeroList(bool isFriend)
	{
		return getVariable(isFriend ? "F-HeroList" : "HeroList") as List<DHero>;
	}

	private static object getVariable(string key)
	{
		object value;
		FennoDexApplication.Instance.Variables.TryGetValue(key, out value);
		return value;
	}

	private static bool isFriendHome()
	{
		object value;
		if (FennoDexApplication.Instance.Variables.TryGetValue("isFriendHome", out value) && value is bool)
		{
			return (bool)value;
		}
		return false;
	}
}
