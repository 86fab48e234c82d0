using UnityEngine;
using com.model.thrift.game;

/// <summary>
/// A building of the home city: its data and the text shown over it (the slot's "ready").
/// </summary>
public class BuildingController : ReloadableController
{
	/// <summary>
	/// Text shown over the building.
	/// </summary>
	public TextMesh textMesh;

	/// <summary>
	/// The building's data.
	/// </summary>
	public DBuilding data { get; set; }
}
