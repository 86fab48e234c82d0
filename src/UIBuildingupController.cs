using UnityEngine;

using FennoDex.Application;

using com.model.bean.game.spec;

/// <summary>
/// The building upgrade screen ("UIBuildingUP"), opened from a building's upgrade button with the
/// building's controller as its param: a BuildingController, or the FoodCityController of the
/// restaurant. BuildingUpgradeDelegate reads the building and the next level's spec from it.
/// </summary>
public class UIBuildingupController : UIController
{
	/// <summary>
	/// The building being upgraded: the param the screen was opened with.
	/// </summary>
	public BaseBuildingController buildingCtrl { get; private set; }

	/// <summary>
	/// Spec of the regular building one level up, whose BuildPrice the upgrade costs; null for the
	/// restaurant, whose price comes from its IFoodBuilding.
	/// </summary>
	public IBuilding nextBuildingInfo { get; private set; }

	public override void init(object param)
	{
		buildingCtrl = param as BaseBuildingController;
		nextBuildingInfo = null;
		BuildingController building = param as BuildingController;
		if (building == null) {
			return;
		}
		IBuilding curSpec = FennoDexApplication.getSpecItem<IBuilding>(building.data.RefId);
		// Specs of one building share the second part of their id ("<x>-<subId>...", as the build
		// list reads it) and differ in Level, so the next level is the spec of the same kind one
		// level higher.
		string kind = curSpec.Id.Split('-')[1];
		foreach (IBuilding spec in FennoDexApplication.getAllSpecItem<IBuilding>()) {
			if (spec.Level == curSpec.Level + 1 && spec.Id.Split('-')[1] == kind) {
				nextBuildingInfo = spec;
				break;
			}
		}
	}
}
