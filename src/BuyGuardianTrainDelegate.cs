/*
 * Buys one more guardian training attempt for diamonds. The click checks the purchase count
 * against the VIP level's cap and the diamond price for that count against resource slot 1, then
 * asks for confirmation. Only the confirm callback, buy, posts the request. The reply stores any
 * returned profile, guild member and VIP data, and refreshes the remaining-training label on the
 * combat prepare screen.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.UI;
using com.model.bean.game.spec;

public class BuyGuardianTrainDelegate :UIDelegate
{
	public UICombatPrepareController uiRootCtrl;


	public void onClick(GameObject obj)
	{
		DPlayerProfile dPlayerProfile =FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		DVip dVip =FennoDexApplication.Instance.Variables["DVip"] as DVip;
		IVip vipSpec =FennoDexApplication.getSpecItem<IVip> (dPlayerProfile.VipLevel_K.ToString ());
		// BuyTrainTimes counts purchases already made and the VIP spec for the player's level caps
		// it. At or above the cap nothing is offered.
		if (dVip.BuyTrainTimes >= vipSpec.BuyTrainTimes) {
			UIManager.Instance.popErrorDlg("ui.Pvp.notime");
			return;
		}
		IGuardianTrain spec =FennoDexApplication.getSpecItem<IGuardianTrain> ("default");
		// The purchase count indexes the price table, so the n-th extra purchase costs
		// BuyDiamond[n]. For example, after 2 purchases the price is BuyDiamond[2].
		int diamond =spec.BuyDiamond[dVip.BuyTrainTimes];
		if (dPlayerProfile.CurRes[1] < diamond) {
			UIManager.Instance.popErrorDlg("error.client.vipOperation.diamond is not enough");
			return;
		}
		IVip lv =FennoDexApplication.getSpecItem<IVip> (dVip.VipLevel.ToString ());
		// The dialog receives the price and the purchases left. For example, a cap of 5 with 2
		// used passes 3. buy is passed as the confirm action and null as the other.
		UIManager.Instance.popConfirmDlg ("ui.guild.fightbuytime", buy ,null,"CommonConfirm-2",diamond,vipSpec.BuyTrainTimes - dVip.BuyTrainTimes);
	}

	public void buy()
	{
		HttpRequest request =HttpRequest.createInstance(typeof(MGuardianOperation));
		request.HandleMessage=handleHttpMessage;
		MGuardianOperation data = request.RequestData as MGuardianOperation;
		data.OpType = MGuardianOperationConstants.BUY_TRAIN_TIMES;
		HttpTransport.Instance.post(request);
		UIManager.waiting.show();
	}
	private void handleHttpMessage(IRequest req)
	{
		MGuardianOperation response=MessageUtil.getResponseData(req) as MGuardianOperation;

		if (response.ResPlayerProfile != null) {
			K0Util.instance.updatePlayerData (response.ResPlayerProfile);
		}
		if (response.ResGuildMember != null) {
			K0Util.instance.updatePlayerData (response.ResGuildMember);
		}
		if (response.ResVipData != null) {
			K0Util.instance.updatePlayerData(response.ResVipData);
			// The remaining-training label changes only when the reply carries VIP data.
			uiRootCtrl.remainTrainTimes.text = response.ResVipData.TrainTimes.ToString();
		}
		K0Util.instance.checkMessageExtension (response);
		UIManager.waiting.hide();
	}
}
