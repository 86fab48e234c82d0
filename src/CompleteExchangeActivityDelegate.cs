/*
 * Claims one exchange task reward. onClick checks the local progress limit, remembers the player's
 * level and posts a COLLECT_EXCHANGE task operation. handleHttpMessage then applies the server's
 * response to the cached player data and refreshes the task row. The waiting indicator shown after
 * posting is hidden only at the end of the handler, and preLevel carries the level between the two
 * methods so a level-up caused by the award can be detected.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using Object = UnityEngine.Object;

public class CompleteExchangeActivityDelegate : UIDelegate
{
	public UIHolidayActivityItemController taskVertical;
	private UIMainController mainCtrl;
	/// <summary>
	/// Player level captured just before the request; each profile in the response is compared
	/// against it.
	/// </summary>
	private int preLevel;

	public override void onClick(GameObject obj)
	{
		// Both values are strings parsed as integers. For example, a Progress of "3" against a
		// limit of "3" blocks the exchange, while "2" lets it through. A non-numeric value makes
		// int.Parse throw before any request is sent.
		if (int.Parse (taskVertical.dt.Progress) >= int.Parse (taskVertical.taskSpec.ConditionParam [2])) {
			UIManager.Instance.popErrorDlg ("ui.exchange.noenoughtime");
			return;
		}
		preLevel = HomeController.getPlayerProfile (false).Level_K;
		HttpRequest req = HttpRequest.createInstance (typeof(com.message.thrift.@global.MTaskOperation));
		req.HandleMessage = handleHttpMessage;
		
		com.message.thrift.@global.MTaskOperation reqMsg = req.RequestData as com.message.thrift.@global.MTaskOperation;
		reqMsg.OpType = com.message.thrift.@global.MTaskOperationConstants.COLLECT_EXCHANGE;
		// The task id sent to the server is the item object's name, while the bag id comes from
		// the DBag stored in the application variables.
		reqMsg.TaskId = taskVertical.name;

		com.model.thrift.game.DBag dbag = FennoDexApplication.Instance.Variables ["DBag"] as com.model.thrift.game.DBag;
		reqMsg.BagId = dbag.Id_I;
		
		HttpTransport.Instance.post (req);
		UIManager.waiting.show ();
	}


	private void handleHttpMessage(IRequest req)
	{
		com.message.thrift.@global.MTaskOperation combat = MessageUtil.getResponseData (req) as com.message.thrift.@global.MTaskOperation;
		mainCtrl = UIMainController.Instance ;
		// ConsumAward is applied first and Award second, each updating the profile, bag profile
		// and every item list it carries.
		if (combat.ConsumAward != null) {
			if (combat.ConsumAward.PlayerProfile != null) {
				K0Util.instance.updatePlayerData(combat.ConsumAward.PlayerProfile);
				mainCtrl.updateTaskCount(combat.ConsumAward.PlayerProfile);
				if (combat.ConsumAward.PlayerProfile.Level_K > preLevel) {
					UIMainController.Instance.setUIKingdomLevelUp (preLevel);
				}
			}
			if (combat.ConsumAward.BagProfile != null) {
				K0Util.instance.updatePlayerData(combat.ConsumAward.BagProfile);
			}
			
			K0Util.instance.updatePlayerDataList("HeroBagList",combat.ConsumAward.BagHeroList);
			K0Util.instance.updatePlayerDataList("HeroChipList", combat.ConsumAward.HeroChipList);
			K0Util.instance.updatePlayerDataList("EquipList", combat.ConsumAward.EquipList);
			K0Util.instance.updatePlayerDataList("EquipChipList", combat.ConsumAward.EquipChipList);
			K0Util.instance.updatePlayerDataList("GemList", combat.ConsumAward.GemList);
			K0Util.instance.updatePlayerDataList("MedicaList", combat.ConsumAward.MedicaList);
			K0Util.instance.updatePlayerDataList("PropList", combat.ConsumAward.PropList);
			K0Util.instance.updatePlayerDataList("FoodList", combat.ConsumAward.FoodList);
		}
		if (combat.Award != null) {
			if (combat.Award.PlayerProfile != null) {
				K0Util.instance.updatePlayerData(combat.Award.PlayerProfile);
				mainCtrl.updateTaskCount(combat.Award.PlayerProfile);
				if (combat.Award.PlayerProfile.Level_K > preLevel) {
					UIMainController.Instance.setUIKingdomLevelUp (preLevel);
				}
			}
			if (combat.Award.BagProfile != null) {
				K0Util.instance.updatePlayerData(combat.Award.BagProfile);
			}
			
			K0Util.instance.updatePlayerDataList("HeroBagList",combat.Award.BagHeroList);
			K0Util.instance.updatePlayerDataList("HeroChipList", combat.Award.HeroChipList);
			K0Util.instance.updatePlayerDataList("EquipList", combat.Award.EquipList);
			K0Util.instance.updatePlayerDataList("EquipChipList", combat.Award.EquipChipList);
			K0Util.instance.updatePlayerDataList("GemList", combat.Award.GemList);
			K0Util.instance.updatePlayerDataList("MedicaList", combat.Award.MedicaList);
			K0Util.instance.updatePlayerDataList("PropList", combat.Award.PropList);
			K0Util.instance.updatePlayerDataList("FoodList", combat.Award.FoodList);
		} else if (combat.PlayerProfile != null) {
			K0Util.instance.updatePlayerData(combat.PlayerProfile);
			mainCtrl.updateTaskCount(combat.PlayerProfile);
			if (combat.PlayerProfile.Level_K > preLevel) {
				UIMainController.Instance.setUIKingdomLevelUp (preLevel);
			}
		}
		mainCtrl.SetGoldAndDiamondAndFriend ();
		mainCtrl.updateRes ();

		//更新马上兑换
		taskVertical.rootCtrl.updateMarkIcon ();

		// The profile is read again after the updates, so the task found by matching RefId to the
		// spec's Id carries the new progress. The row is then rebuilt with its other existing
		// values.
		com.model.thrift.game.DPlayerProfile profile = HomeController.getPlayerProfile (false);
		com.model.thrift.game.DTask dt = LuaUtil.getValueWithIdFromList (profile.TaskList, "RefId", taskVertical.taskSpec.Id) as com.model.thrift.game.DTask;

		taskVertical.setData (taskVertical.rootCtrl, taskVertical.needAward, taskVertical.willAward, taskVertical.content.text, dt, taskVertical.taskSpec);

		K0Util.instance.checkMessageExtension(combat);
		UIManager.Instance.popErrorDlg ("ui.shop.ExchangeSuccess");
		// Closes the waiting indicator opened in onClick, after the success dialog has been
		// requested.
		UIManager.waiting.hide();
	}
}
