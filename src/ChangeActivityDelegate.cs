/*
 * Maps the name of the clicked activity icon's controller to the matching init call on that
 * controller's ctrl. The parameterised activities get a fixed number, and the others get no
 * argument. A name that matches no branch does nothing.
 */
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using Object = UnityEngine.Object;

public class ChangeActivityDelegate : UIDelegate
{
	public override void onClick (GameObject obj)
	{
		// This chain and the one below are checked independently. Every name they test is
		// distinct, so at most one init call runs per click.
		if (rootCtrl.name == "ChargeFeedBack") { //ChargeFeedBack
			rootCtrl.ctrl.initChargeFeedBackActivity (51);
		} else if (rootCtrl.name == "DailyCharge") { //DailyCharge
			rootCtrl.ctrl.initDailyChargeActivity (52);
		} else if (rootCtrl.name == "ConsumerFeedBack") { //ConsumerFeedBack
			rootCtrl.ctrl.initConsumerFeedBackActivity (53);
		} else if (rootCtrl.name == "Emigrated") { //Emigrated
			rootCtrl.ctrl.initEmigratedActivity (54);
		} else if (rootCtrl.name == "Holiday") { //Holiday
			rootCtrl.ctrl.initHolidayActivity (55);
		}

		// The CLC_ variants reuse the same five init methods as the chain above and differ only in
		// the number passed. For example, CLC_DailyCharge passes 102 where DailyCharge passes 52.
		if (rootCtrl.name == "CLC_ChargeFeedBack") { //CLC_ChargeFeedBack
			rootCtrl.ctrl.initChargeFeedBackActivity (101);
		} else if (rootCtrl.name == "CLC_DailyCharge") { //CLC_DailyCharge
			rootCtrl.ctrl.initDailyChargeActivity (102);
		} else if (rootCtrl.name == "CLC_ConsumerFeedBack") { //CLC_ConsumerFeedBack
			rootCtrl.ctrl.initConsumerFeedBackActivity (103);
		} else if (rootCtrl.name == "CLC_Emigrated") { //CLC_Emigrated act
			rootCtrl.ctrl.initEmigratedActivity (104);
		} else if (rootCtrl.name == "CLC_Holiday") { //CLC_Holiday
			rootCtrl.ctrl.initHolidayActivity (105);
		} else if (rootCtrl.name == "NewWalfe") { //NewWalfe
			rootCtrl.ctrl.initNewWalfeActivity ();
		} else if (rootCtrl.name == "LevelAward") { //LevelAward
			rootCtrl.ctrl.initLevelAwardActivity ();
		} else if (rootCtrl.name == "VipWalfe") { //VIP福利
			rootCtrl.ctrl.initVipWalfeActivity ();
		} else if (rootCtrl.name == "GrowthPlan") { //成长计划
			rootCtrl.ctrl.initGrowthPlanActivity ();
		} else if (rootCtrl.name == "Attendance") { //attendance activity
			rootCtrl.ctrl.initAttendanceActivity ();
		} else if (rootCtrl.name == "Luxury_Gift") { //bonus activity
			rootCtrl.ctrl.initLuxuryGiftActivity ();
		} else if (rootCtrl.name == "CLC_EXCHANGE") { //exchange activity
			rootCtrl.ctrl.initExchangeActivity ();
		}
	}
	public UIActivityIconItemControllercs rootCtrl;
}
