using UnityEngine;

using FennoDex.Util;

/// <summary>
/// One material of a building's rebuild cost, placed in the material grid by
/// UICreateBuildingController: shows how many the player holds against how many are needed, and
/// tells through fullNeed whether the bag holds enough.
/// </summary>
public class UIBuildingUPItemController : UIController
{
	/// <summary>
	/// "held / needed", green when enough is held and red otherwise.
	/// </summary>
	public UILabel label;

	/// <summary>
	/// True when the bag holds at least the needed count.
	/// </summary>
	public bool fullNeed { get; private set; }

	/// <summary>
	/// Shows the material refId (a "chip-3X5" entry gives "chip-3" and 5) needed num times.
	/// </summary>
	public void setData(string refId, int num)
	{
		long held = LuaUtil.getItemNumInBag(refId);
		fullNeed = held >= num;
		label.text = (fullNeed ? "[00FF00]" : "[FF0000]") + held.ToString() + "[ffffff] / " + num.ToString();
	}
}
