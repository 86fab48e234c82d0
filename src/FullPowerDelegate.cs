/*
 * Handles two buy buttons told apart by object name, "power+" and "gold+". onClick checks CurRes
 * and the remaining buy count in DVip, then opens a confirm dialog whose callback posts a
 * player-profile operation. The shared handleHttpMessage applies the returned profile and VIP data
 * and refreshes the guild UI or the main UI, depending on the current scene. The dPlayer field is
 * set in onClick and read later by the callbacks, so onClick must run first.
 */
using System;

using UnityEngine;
using FennoDex.Network.Http.Request;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;
using com.model.thrift.game;
using com.message.thrift.city;
using com.model.bean.game.spec;

/// <summary>
/// 体力购买/金币购买按钮
/// </summary>
public class FullPowerDelegate : UIDelegate
{
	/// <summary>
	/// Cached player profile. buyPower and buyGold read its Id_I when the confirm dialog calls
	/// back, so onClick must have set it first.
	/// </summary>
	private DPlayerProfile dPlayer;
	public void onClick(GameObject obj)
	{
		dPlayer = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		DVip dVip = FennoDexApplication.Instance.Variables["DVip"] as DVip;
		IVip iVip = FennoDexApplication.getSpecItem<IVip> (dVip.VipLevel.ToString());
		if (obj.name.Equals("power+")) {
			// Power needs at least 50 at CurRes index 1 and gold needs at least 10, and the error
			// key for a shortfall names diamonds. This check runs before the times check, so a
			// player short on both sees only this error.
			if (dPlayer.CurRes[1] < 50) {
				UIManager.Instance.popErrorDlg ("ui.confirmDlg.error.diamond is not enough");
				return;
			}
			if (dVip.PowerBuyTimes > 0) {
				UIManager.Instance.popConfirmDlg ("ui.confirmDlg.confirm.are you sure to buy power", new PopConfirmDlgAction.callBack(this.buyPower), null, "CommonConfirm-2");
			} else {
				UIManager.Instance.popErrorDlg ("ui.condirmDlg.error.buy power times is not enough");
			}
		} else if (obj.name.Equals("gold+")) {
			if (dPlayer.CurRes[1] < 10) {
				UIManager.Instance.popErrorDlg ("ui.confirmDlg.error.diamond is not enough");
				return;
			}
			if (dVip.GoldBuyTimes > 0) {
				// Unlike the power dialog, the gold dialog also gets two extra arguments: the
				// remaining count from DVip and the GoldBuyTimes from the spec for the player's
				// VIP level.
				UIManager.Instance.popConfirmDlg ("ui.confirmDlg.confirm.are you sure to buy gold", new PopConfirmDlgAction.callBack (this.buyGold), null, "CommonConfirm-2", dVip.GoldBuyTimes, iVip.GoldBuyTimes);
			} else {
				UIManager.Instance.popErrorDlg ("ui.buygold.notime");
			}
		}
	}
	private void buyPower() {
		HttpRequest req = HttpRequest.createInstance(typeof(MPlayerProfileOperation));
		req.HandleMessage = handleHttpMessage;
		MPlayerProfileOperation reqBody = req.RequestData as MPlayerProfileOperation;
		reqBody.OpType = MPlayerProfileOperationConstants.FULL_POWER;
		reqBody.PlayerId = dPlayer.Id_I;
		FennoDex.Network.Http.HttpTransport.Instance.post(req);
		// The waiting indicator shown here is hidden only at the end of handleHttpMessage.
		UIManager.waiting.show();
	}
	private void buyGold() {
		HttpRequest req = HttpRequest.createInstance(typeof(MPlayerProfileOperation));
		req.HandleMessage = handleHttpMessage;
		MPlayerProfileOperation reqBody = req.RequestData as MPlayerProfileOperation;
		reqBody.OpType = MPlayerProfileOperationConstants.GIVE_MONEY;
		reqBody.PlayerId = dPlayer.Id_I;
		FennoDex.Network.Http.HttpTransport.Instance.post(req);
		UIManager.waiting.show();
	}
	private void handleHttpMessage(IRequest req) {
		MPlayerProfileOperation reqBody = MessageUtil.getResponseData(req) as MPlayerProfileOperation;
		K0Util.instance.updatePlayerData(reqBody.PlayerProfile);
		K0Util.instance.updatePlayerData(reqBody.VipData);
		// In "GuildScene" the guild UI reloads its info. In any other scene the new profile is set
		// on UIMainController before updateRes runs.
		string sceneName = FennoDexApplication.Instance.Variables["current_scene"] as string;
		if (sceneName.Equals("GuildScene")) {
			GameObject GuildSceneRoot = FennoDexApplication.Instance.Variables["GuildSceneRoot"] as GameObject;
			GuildSceneController GuildSceneCtrl = GuildSceneRoot.GetComponent<GuildSceneController>();
			GuildSceneCtrl.guildUI.initInfo();
		} else {
			UIMainController ctrl = UIMainController.Instance;
			ctrl.playerProfileData = reqBody.PlayerProfile;
			ctrl.updateRes();
		}
		K0Util.instance.checkMessageExtension(reqBody);
		UIManager.waiting.hide();
	}
}
