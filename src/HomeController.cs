using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Scene;
using FennoDex.Util;
using com.model.thrift.game;

/// <summary>
/// Controller of the Home scene, which shows either the player's own city or, after a visit, a
/// friend's (Variables "isFriendHome"). Its static getters read the cached player data from
/// FennoDexApplication.Instance.Variables: the player's own under the keys K0Util stores them
/// ("DPlayerProfile", "DCity", "HeroList" ...), a visited friend's under the "F-" keys the visit
/// stores ("F-DPlayerProfile", "F-DCity", "F-HeroList" ...). Each gives null when nothing is
/// stored.
/// The city's buildings stand in buildingTable by position, each under the child of
/// buildingAnchor named after its position, with buildMark on the first free slot after them.
/// Click handlers take the home camera (cameraInst) over through its state machine.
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
	/// The scene camera, whose state machine click handlers push their camera moves on.
	/// </summary>
	public SceneCamera cameraInst;

	/// <summary>
	/// The NPC at home that hands out waiting heroes and points to tasks.
	/// </summary>
	public GameGuideNpcController gameGuider;

	/// <summary>
	/// The figure each building of the city is made from (a BuildingController).
	/// </summary>
	public GameObject buildingPrefab;

	/// <summary>
	/// The building slots: child "n" is where the building at position n stands.
	/// </summary>
	public Transform buildingAnchor;

	/// <summary>
	/// The city's buildings by their position (0, 1 ...).
	/// </summary>
	public Dictionary<int, BuildingController> buildingTable = new Dictionary<int, BuildingController>();

	/// <summary>
	/// Each underground layer's dungeon, by its layer.
	/// </summary>
	public Dictionary<int, DungeonController> underTable = new Dictionary<int, DungeonController>();

	/// <summary>
	/// The underground: one child a layer, named after it, holding its DungeonController.
	/// </summary>
	public Transform undergroundRoot;

	private DCity _data;

	/// <summary>
	/// The building given last to createBuilding or updateBuilding.
	/// </summary>
	private BuildingController lastChanged;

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

	/// <summary>
	/// The tutorial's current step runs each frame while the home scene is up, as in the other
	/// scenes.
	/// </summary>
	void Update()
	{
		NewbFSM.instance.run();
	}

	/// <summary>
	/// Turns on or off the placing of a hero in the city (the go-home panel). When it starts, the
	/// building buttons shown are hidden; when it ends, every building's mark is cleared.
	/// </summary>
	public void isClick(bool placing)
	{
		if (placing)
		{
			if (BaseBuildingController.curShowButtonBuilding != null)
			{
				BaseBuildingController.curShowButtonBuilding.hideButton();
			}
			return;
		}
		foreach (BuildingController ctrl in buildingTable.Values)
		{
			ctrl.mark = false;
		}
		clearMark(shop);
		clearMark(hotel);
		if (buildMark != null)
		{
			buildMark.mark = false;
		}
	}

	/// <summary>
	/// Makes the figure of a new building from buildingPrefab and puts it in buildingTable under
	/// its position; a position already built is given the data instead. adjustBuilding then
	/// places it.
	/// </summary>
	public BuildingController createBuilding(DBuilding building)
	{
		BuildingController ctrl;
		if (buildingTable.TryGetValue(building.Position, out ctrl))
		{
			updateBuilding(building);
			return ctrl;
		}
		GameObject obj = Instantiate(buildingPrefab) as GameObject;
		obj.initGameObject(getSlot(building.Position), building.Position);
		ctrl = obj.GetComponent<BuildingController>();
		ctrl.homeRoot = this;
		ctrl.refCameraTrans = cameraTrans;
		ctrl.pos = building.Position;
		buildingTable[building.Position] = ctrl;
		ctrl.setData(building);
		lastChanged = ctrl;
		return ctrl;
	}

	/// <summary>
	/// Gives the building at the data's position its new data; a position not built yet gets a
	/// new building.
	/// </summary>
	public void updateBuilding(DBuilding building)
	{
		BuildingController ctrl;
		if (!buildingTable.TryGetValue(building.Position, out ctrl))
		{
			createBuilding(building);
			return;
		}
		ctrl.setData(building);
		lastChanged = ctrl;
	}

	/// <summary>
	/// Lays the city out again: each building on the slot of its position and buildMark on the
	/// first slot after them (hidden when there is none). With createType.HC_CREATE the camera
	/// then moves to the building created or changed last, as after a create.
	/// </summary>
	public void adjustBuilding(int type)
	{
		foreach (KeyValuePair<int, BuildingController> kv in buildingTable)
		{
			Transform slot = getSlot(kv.Key);
			Transform trans = kv.Value.transform;
			if (slot != null && trans.parent != slot)
			{
				trans.parent = slot;
				trans.localPosition = Vector3.zero;
			}
		}
		if (buildMark != null)
		{
			Transform markSlot = getSlot(buildingTable.Count);
			buildMark.gameObject.SetActive(markSlot != null);
			if (markSlot != null)
			{
				buildMark.transform.parent = markSlot;
				buildMark.transform.localPosition = Vector3.zero;
				buildMark.pos = buildingTable.Count;
			}
		}
		if (type == (int)createType.HC_CREATE && lastChanged != null && cameraTrans != null && cameraTrans.parent != null)
		{
			Vector3 target = cameraTrans.parent.InverseTransformPoint(lastChanged.transform.position);
			cameraTrans.localPosition = new Vector3(target.x, cameraTrans.localPosition.y, cameraTrans.localPosition.z);
		}
	}

	/// <summary>
	/// A hero back at its building after its walk home comes out to stroll around it: the
	/// building whose id is the hero's HomeId takes it as the straggler of the bed it holds. A
	/// hero with no bed in the city stays as it is.
	/// </summary>
	public void emitHero(HomeHeroController heroCtrl)
	{
		if (heroCtrl.data == null || string.IsNullOrEmpty(heroCtrl.data.HomeId))
		{
			return;
		}
		foreach (BuildingController ctrl in buildingTable.Values)
		{
			if (ctrl.data == null || ctrl.data.Id_I != heroCtrl.data.HomeId || ctrl.data.StayHero == null)
			{
				continue;
			}
			foreach (KeyValuePair<int, string> bed in ctrl.data.StayHero)
			{
				if (bed.Value == heroCtrl.data.Id_I)
				{
					ctrl.addStraggler(bed.Key, heroCtrl);
					heroCtrl.clearState();
					heroCtrl.pushState("NORMAL", null, true);
					return;
				}
			}
		}
	}

	/// <summary>
	/// The slot of a position: buildingAnchor's child named after it, or null.
	/// </summary>
	private Transform getSlot(int position)
	{
		if (buildingAnchor == null)
		{
			return null;
		}
		return buildingAnchor.FindChild(position.ToString());
	}

	private static void clearMark(GameObject obj)
	{
		if (obj == null)
		{
			return;
		}
		BuildingController ctrl = obj.GetComponent<BuildingController>();
		if (ctrl != null)
		{
			ctrl.mark = false;
		}
	}

	/// <summary>
	/// Lays the underground out from the dungeon list: each layer that has its dungeon goes into
	/// underTable with this home, its layer and its data; the first layer without one is the next
	/// to open, kept as "underMark".
	/// </summary>
	public void adjustDungeon()
	{
		List<DDungeon> dungeons = getDungeonList(isFriendHome());
		DungeonController next = null;
		foreach (Transform child in undergroundRoot)
		{
			DungeonController ctrl = child.GetComponent<DungeonController>();
			if (ctrl == null)
			{
				continue;
			}
			ctrl.homeRoot = this;
			ctrl.layer = int.Parse(child.name);
			DDungeon data = dungeons == null ? null : dungeons.Find(d => d.Layer == ctrl.layer);
			if (data != null)
			{
				underTable[ctrl.layer] = ctrl;
				ctrl.setData(data);
			}
			else if (next == null || ctrl.layer < next.layer)
			{
				next = ctrl;
			}
		}
		if (next != null)
		{
			FennoDexApplication.Instance.Variables["underMark"] = next;
		}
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

	/// <summary>The player's own city.</summary>
	public static DCity getCity()
	{
		return getCity(false);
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
