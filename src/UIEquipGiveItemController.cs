using System.Collections.Generic;

using com.model.thrift.game;

/// <summary>
/// One hero item of the give-equipment screen (UIEquipGiveController): init receives the map the
/// screen builds, with the item's hero under "data" and the screen itself under "uiRoot", whose
/// transData is the equipment being given (read by ExchangeEquipDelegate).
/// </summary>
public class UIEquipGiveItemController : UIController
{
	/// <summary>
	/// The hero this item offers the equipment to.
	/// </summary>
	public DHero data { get; set; }

	/// <summary>
	/// The give-equipment screen that made this item.
	/// </summary>
	public UIEquipGiveController uiRoot { get; set; }

	public override void init(object param)
	{
		Dictionary<string, object> map = param as Dictionary<string, object>;
		data = map["data"] as DHero;
		uiRoot = map["uiRoot"] as UIEquipGiveController;
	}
}
