using System.Collections.Generic;

using com.model.thrift.game;

/// <summary>
/// One equipment item of the hero info give-equipment screen (UIInfoEquipGiveController): init
/// receives the map the screen builds, with the item's equipment under "data" and the screen
/// itself under "uiRoot"; ExchangeInfoEquipDelegate gives data to the hero shown.
/// </summary>
public class UIInfoEquipGiveItemController : UIController
{
	/// <summary>
	/// The equipment this item offers.
	/// </summary>
	public DEquip data { get; set; }

	/// <summary>
	/// The give-equipment screen that made this item.
	/// </summary>
	public UIInfoEquipGiveController uiRoot { get; set; }

	public override void init(object param)
	{
		Dictionary<string, object> map = param as Dictionary<string, object>;
		data = map["data"] as DEquip;
		uiRoot = map["uiRoot"] as UIInfoEquipGiveController;
	}
}
