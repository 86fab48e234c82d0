/*
 * Buys a skill point reset with diamonds, limited by VIP status. onClick reads the VIP record and
 * the price from spec constant-9. It shows an error when no purchase times remain or diamonds are
 * short, and otherwise asks for confirmation, showing the price and remaining times.
 * resetSkillPoint posts RESET_SKILL_POINT, and the handler merges the returned profile and VIP
 * data and updates the currency display and the experience bar.
 */
using UnityEngine;
using FennoDex.Delegate;
using com.model.thrift.game;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Event;
using com.model.bean.game.spec;
using com.message.thrift.city;

public class ResetSkillPointDelegate : UIDelegate 
{
	public UIHeroInfoController uiRootCtrl;
	
	public void onClick(GameObject obj)
	{
		DPlayerProfile dpp = FennoDexApplication.Instance.Variables ["DPlayerProfile"]  as DPlayerProfile;
		DVip vip = FennoDexApplication.Instance.Variables["DVip"] as DVip;
		IVip iVip = FennoDexApplication.getSpecItem<IVip>(vip.VipLevel.ToString());
		IConstant constantData = FennoDexApplication.getSpecItem<IConstant>("constant-9");
		// Both zero-times checks share the same condition, and the VIP level only decides which
		// message appears. Level 0 with 0 times gives the vip-level error; level 3 with 0 times
		// gives the no-buy-times error.
		if(vip.VipBuySkillPointTimes == 0 && vip.VipLevel == 0)
		{
			UIManager.Instance.popErrorDlg("ui.confirmDlg.error.this function need 1 of vipLevel");
			return;
		}
		if(vip.VipBuySkillPointTimes == 0 && vip.VipLevel != 0)
		{
			UIManager.Instance.popErrorDlg("ui.confirmDlg.error.no.skillPoint.buy.times");
			return;
		}
		// A balance equal to the spec price passes.
		if(dpp.CurRes [DResource.DIAMOND_K] < constantData.Value) {
			UIManager.Instance.popErrorDlg("ui.confirmDlg.error.need 20 diamond");
			return;
		}
		UIManager.Instance.popConfirmDlg("ui.confirmDlg.confirm.reset skill point or not", resetSkillPoint, null, "CommonConfirm-2", new object[]{(int)constantData.Value, vip.VipBuySkillPointTimes});
	}
	
	private void resetSkillPoint()
	{


		
		HttpRequest request = HttpRequest.createInstance
			(typeof(com.message.thrift.city.MPlayerProfileOperation));
		request.HandleMessage = this.handleHttpMessage;
		
		
		MPlayerProfileOperation msg = request.RequestData as MPlayerProfileOperation;
		msg.OpType = MPlayerProfileOperationConstants.RESET_SKILL_POINT;
		

		
		HttpTransport.Instance.post(request);
		UIManager.waiting.show();

	}
	
	private void handleHttpMessage(IRequest req)
	{

		MPlayerProfileOperation msg = MessageUtil.getResponseData(req) as MPlayerProfileOperation;
		
		// The currency display and the experience bar are refreshed only when a profile comes
		// back.
		if(msg.PlayerProfile != null)
		{
		K0Util.instance.updatePlayerData(msg.PlayerProfile);
		
		UIMainController.Instance.SetGoldAndDiamondAndFriend();
		uiRootCtrl.expBarUp();
		}
		
		if(msg.VipData != null)
		{
		K0Util.instance.updatePlayerData(msg.VipData);			
		}

		UIManager.waiting.hide();
	}
}
