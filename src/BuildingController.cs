using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Resource;
using FennoDex.Util;
using com.model.bean.game.spec;
using com.model.thrift.game;

/// <summary>
/// A building of the home city, kept by HomeController in its buildingTable under the building's
/// position: its data, its model (the building table row's prefab from the "Home" bundle, built
/// while in view), the text shown over it (the slot's "ready"), its buttons (those of a finished
/// building, or those of one being built), and the heroes staying in it who stroll around it
/// ("stragglers", by bed).
/// </summary>
public class BuildingController : BaseBuildingController
{
	/// <summary>
	/// Text shown over the building.
	/// </summary>
	public TextMesh textMesh;

	/// <summary>
	/// How far, to either side, a straggler strolls from the building.
	/// </summary>
	public float strollRange = 100f;

	/// <summary>
	/// The building's data.
	/// </summary>
	public DBuilding data { get; set; }

	/// <summary>
	/// The home scene the building stands in.
	/// </summary>
	public HomeController homeRoot { get; set; }

	/// <summary>
	/// Set while the player places a hero in the city (the go-home panel is open): a marked
	/// building keeps its buttons hidden. HomeController.isClick(false) clears it.
	/// </summary>
	public bool mark { get; set; }

	/// <summary>
	/// Set while a hero assigned to the building is on its way there.
	/// </summary>
	public bool wait { get; set; }

	/// <summary>
	/// The hero the player is placing in the city.
	/// </summary>
	public DHero selectHeroData { get; set; }

	/// <summary>
	/// The hero to move into this building: the one the player is placing.
	/// </summary>
	public DHero heroData
	{
		get { return selectHeroData; }
	}

	/// <summary>
	/// Id of the hero strolling around the building, by the bed it holds there.
	/// </summary>
	public Dictionary<int, string> stragglerTable = new Dictionary<int, string>();

	/// <summary>
	/// The figures of the stragglers, by bed.
	/// </summary>
	private Dictionary<int, HomeHeroController> stragglerCtrls = new Dictionary<int, HomeHeroController>();

	private GameObject avator;

	/// <summary>
	/// The prefab the current model was made from.
	/// </summary>
	private string avatorPath;

	/// <summary>
	/// The buttons shown last, so hideButton hides the same ones.
	/// </summary>
	private BuildButtonController shownButtonCtrl;

	/// <summary>
	/// Takes the building's data (null is ignored) and redraws it.
	/// </summary>
	public override void setData(object data)
	{
		DBuilding building = data as DBuilding;
		if (building == null)
		{
			return;
		}
		this.data = building;
		refresh();
	}

	/// <summary>
	/// Redraws the building from its data: the model of its table row once it has been built,
	/// and its stragglers, of whom those no longer staying in it leave.
	/// </summary>
	public void refresh()
	{
		if (data == null)
		{
			return;
		}
		if (Loaded && getAvatorPath() != avatorPath)
		{
			reloadAvator();
		}
		List<int> beds = new List<int>(stragglerTable.Keys);
		foreach (int bed in beds)
		{
			string heroId;
			if (data.StayHero == null || !data.StayHero.TryGetValue(bed, out heroId) || heroId != stragglerTable[bed])
			{
				removeStraggler(bed);
			}
		}
	}

	/// <summary>
	/// A hero staying in the building at bed comes out to stroll around it.
	/// </summary>
	public void addStraggler(int bed, HomeHeroController heroCtrl)
	{
		removeStraggler(bed);
		stragglerTable[bed] = heroCtrl.data.Id_I;
		stragglerCtrls[bed] = heroCtrl;
	}

	/// <summary>
	/// The straggler at bed leaves: its figure is destroyed and it is taken out of
	/// stragglerTable. Nothing happens for a bed without one.
	/// </summary>
	public void removeStraggler(int bed)
	{
		stragglerTable.Remove(bed);
		HomeHeroController heroCtrl;
		if (stragglerCtrls.TryGetValue(bed, out heroCtrl))
		{
			stragglerCtrls.Remove(bed);
			if (heroCtrl != null)
			{
				Destroy(heroCtrl.gameObject);
			}
		}
	}

	/// <summary>
	/// One step of the building's AI (BuildingAIAction, every few seconds): each straggler
	/// standing idle walks to a point within strollRange of the building.
	/// </summary>
	public void onAIFrame()
	{
		foreach (HomeHeroController heroCtrl in stragglerCtrls.Values)
		{
			if (heroCtrl == null)
			{
				continue;
			}
			string stateName = heroCtrl.getCurStateName();
			if (stateName != string.Empty && stateName != "NORMAL")
			{
				continue;
			}
			Vector3 position = transform.position;
			position.x += UnityEngine.Random.Range(-strollRange, strollRange);
			position.y = heroCtrl.transform.position.y;
			Dictionary<string, object> param = FennoDex.StateMachine.State.createParam();
			param.Add("position", position);
			heroCtrl.pushState("MOVE", param, true);
		}
	}

	public override void onClick()
	{
		showButton();
	}

	/// <summary>
	/// Shows the buttons of a finished building (State 1), else those of one being built;
	/// nothing while the building is marked.
	/// </summary>
	public override void showButton()
	{
		if (mark || data == null)
		{
			return;
		}
		shownButtonCtrl = data.State == 1 ? buildedButtonCtrl : buildingButtonCtrl;
		if (shownButtonCtrl != null)
		{
			shownButtonCtrl.show();
		}
	}

	public override void hideButton()
	{
		if (shownButtonCtrl != null)
		{
			shownButtonCtrl.hide();
		}
	}

	protected override void onReload()
	{
		if (!Loaded)
		{
			reloadAvator();
			Loaded = true;
		}
	}

	protected override void onUnload()
	{
		if (avator != null)
		{
			DestroyImmediate(avator);
			avator = null;
		}
		avatorPath = null;
		Loaded = false;
	}

	/// <summary>
	/// The prefab of the building's table row, or null when it has none (no data yet).
	/// </summary>
	private string getAvatorPath()
	{
		if (data == null)
		{
			return null;
		}
		IBuilding spec = FennoDexApplication.getSpecItem<IBuilding>(data.RefId);
		return spec == null ? null : spec.Prefab;
	}

	/// <summary>
	/// Replaces the model by the one of the building's table row.
	/// </summary>
	private void reloadAvator()
	{
		if (avator != null)
		{
			Destroy(avator);
			avator = null;
		}
		avatorPath = getAvatorPath();
		if (avatorPath == null)
		{
			return;
		}
		Object obj = ResourceManager.Instance.loadFromBundle("Home", avatorPath);
		if (obj == null)
		{
			return;
		}
		avator = Instantiate(obj) as GameObject;
		LuaUtil.initGameObject(avator, transform, avatorPath);
	}
}
