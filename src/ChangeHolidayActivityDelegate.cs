/*
 * Routes a click on a holiday activity type item to the init method named after that item, passing
 * 1 through 5 in branch order. An unrecognised name leaves the controller untouched.
 */
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using Object = UnityEngine.Object;

public class ChangeHolidayActivityDelegate : UIDelegate
{
	public override void onClick (GameObject obj)
	{
		if (rootCtrl.name == "ChargeFeedBack") {
			rootCtrl.ctrl.initChargeFeedBackActivity (1);
		} else if (rootCtrl.name == "DailyCharge") {
			rootCtrl.ctrl.initDailyChargeActivity (2);
		} else if (rootCtrl.name == "ConsumerFeedBack") {
			rootCtrl.ctrl.initConsumerFeedBackActivity (3);
		} else if (rootCtrl.name == "ChargeSingle") {
			rootCtrl.ctrl.initChargeSingle (4);
		} else if (rootCtrl.name == "Exchange") {
			rootCtrl.ctrl.initExchange (5);
		}
	}

	/// <summary>
	/// Supplies both the name tested in onClick and the ctrl whose init methods are called.
	/// </summary>
	public UIHolidayActivityTypeItemControllercs rootCtrl;
}
