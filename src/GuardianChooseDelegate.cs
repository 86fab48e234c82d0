/*
 * Confirms a guardian choice for the guild. onClick always checks guild rank. For a guardian the
 * guild does not yet own, it also checks VIP level and diamond cost, then posts a choose request
 * with the guardian's RefId. The reply handler applies whichever profile, guild and guardian parts
 * are present, calls setGuardian on the guild scene controller, and pops the UI.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;
using com.model.thrift.game;
using com.model.bean.game.spec;
using HttpTransport = FennoDex.Network.Http.HttpTransport;

/// <summary>
/// 确认守护神选择按钮
/// </summary>
public class GuardianChooseDelegate : UIDelegate
{
	public UIController uiRootCtrl;

	public void onClick(GameObject obj)
	{
		DGuildMember playerGuild = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
		// Only members with Rank 1 or 2 may choose. Any other rank gets an error and nothing is
		// sent.
		if (playerGuild.Rank != 1 && playerGuild.Rank != 2) {
			UIManager.Instance.popErrorDlg("ui.guild.callchoose");
			return;
		}
		// Stays empty when uiRootCtrl is neither of the two controller types below.
		string guardianRefId = string.Empty;
		if (this.uiRootCtrl is UIGuardianFirstChooseController) {
			UIGuardianFirstChooseController temp = this.uiRootCtrl as UIGuardianFirstChooseController;
			guardianRefId = temp.choosenGuardian;
		} else if (this.uiRootCtrl is UIGuardianSwitchController) {
			UIGuardianSwitchController temp = this.uiRootCtrl as UIGuardianSwitchController;
			guardianRefId = temp.choosenGuardian.RefId;
		}
		DGuild playerResGuild = FennoDexApplication.Instance.Variables ["DGuild"] as DGuild;
		// The VIP check and the cost check apply only to a guardian not yet in GuardianList, so
		// choosing an owned one skips both.
		if (!playerResGuild.GuardianList.ContainsKey(guardianRefId)) {
			DVip dVip = FennoDexApplication.Instance.Variables ["DVip"] as DVip;
			IConstant iConst42 = FennoDexApplication.getSpecItem<IConstant>("constant-42");
			// The minimum VIP level is the spec constant "constant-42" cast to int, and the same
			// value is passed to the error text.
			if (dVip.VipLevel < (int)iConst42.Value) {
				UIManager.Instance.popErrorDlg ("ui.guild.chooseguardianvip", (int)iConst42.Value);
				return;
			}
		}
		DPlayerProfile dPlayerProfile = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		if(!playerResGuild.GuardianList.ContainsKey(guardianRefId)) {
			IGuild iGuild = FennoDexApplication.getSpecItem<IGuild> ("1");
			// Cost depends on how many guardians the guild already owns: with 2 owned it is
			// GuardianDiamond[2], the third entry.
			int chooseCost = iGuild.GuardianDiamond [playerResGuild.GuardianList.Count];
			if (dPlayerProfile.CurRes [1] < chooseCost) {
				UIManager.Instance.popErrorDlg ("ui.confirm.error.diamondNotEnough");
				return;
			}
		}

		HttpRequest request = HttpRequest.createInstance(typeof(MGuardianOperation));
		request.HandleMessage = handleHttpMessage;
		MGuardianOperation reqBody = request.RequestData as MGuardianOperation;
		reqBody.OpType = MGuardianOperationConstants.CHOOSE_GUARDIAN;
		reqBody.GuardianId = guardianRefId;
		HttpTransport.Instance.post(request);
		UIManager.waiting.show();
	}
	
	private void handleHttpMessage(IRequest request) {
		MGuardianOperation reqBody = MessageUtil.getResponseData(request) as MGuardianOperation;
		if (reqBody.ResPlayerProfile != null) {
			K0Util.instance.updatePlayerData(reqBody.ResPlayerProfile);
		}
		if (reqBody.ResGuild != null) {
			K0Util.instance.updatePlayerData(reqBody.ResGuild);
		}
		if (reqBody.ResGuardian != null) {
			K0Util.instance.updatePlayerData("GuardianList", reqBody.ResGuardian);
		}

		// The handler relies on Variables["SceneCtrl"] holding a GuildSceneController.
		GuildSceneController GuildScene = FennoDexApplication.Instance.Variables ["SceneCtrl"] as GuildSceneController;
		GuildScene.setGuardian ();
		
		K0Util.instance.checkMessageExtension(reqBody);
		UIManager.Instance.popUI(1, true);
		UIManager.waiting.hide();
	}
}
