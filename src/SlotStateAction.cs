/*
 * Shows "ready" on a building's text label when the slot opens and clears it when it closes.
 * SlotTimingAction decides when onOpen and onClose run.
 */
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using FennoDex.UI;


	
public class SlotStateAction : SlotTimingAction
{
	private HomeController	ncityCtrl;

	private BuildingController		buildingCtrl;

	private bool sendReq = false;

	public override void execute (IEvent e)
	{
		base.execute (e);

		// Both controllers must be in the parameters before the base class calls onOpen or
		// onClose.
		ncityCtrl = e.Param["cityCtrl"] 		as HomeController;

		buildingCtrl = e.Param["buildingCtrl"] as BuildingController;
	}

	protected override void onClose ()
	{
		buildingCtrl.textMesh.text = string.Empty;
	}
	
	protected override void onOpen ()
	{
		buildingCtrl.textMesh.text = "ready";
	}
}
