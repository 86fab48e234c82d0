/*
 * Resets the sky challenge count for diamonds. onClick needs SkyResetTimes above zero in the VIP
 * record and at least 20 diamonds, then asks for confirmation. resetSky posts a RESET_SKY VIP
 * operation. The handler merges the returned profile and VIP data, shows the new SkyChallengeTimes
 * on the detail panel and runs the message-extension check before hiding the waiting indicator.
 */
using UnityEngine;
using FennoDex.Delegate;
using com.model.thrift.game;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;
using com.message.thrift.city;
using FennoDex.Event;
using com.model.bean.game.spec;

/**
 * 重置寻仇挑战次数
 */
public class ResetSkyChallengeTimesDelegate : UIDelegate 
{
	public UISkyDetailController uiRootCtrl;
	
	
	public void onClick(GameObject obj)
	{
		DPlayerProfile dpp = FennoDexApplication.Instance.Variables ["DPlayerProfile"] 
			as DPlayerProfile;
		DVip vip = FennoDexApplication.Instance.Variables["DVip"] as DVip;
		// A count of zero or below blocks the reset.
		if(vip.SkyResetTimes <= 0)
		{
			UIManager.Instance.popErrorDlg("ui.confirmDlg.error.skyResetTimes is not enough");
			return;
		}
		// Exactly 20 diamonds is enough to reach the confirm dialog. The request itself carries
		// only the operation type.
		if(dpp.CurRes [DResource.DIAMOND_K] >= 20)
		{
			UIManager.Instance.popConfirmDlg("ui.confirmDlg.confirm.reset sky or not", resetSky);
		}
		else
		{
			UIManager.Instance.popErrorDlg("ui.confirmDlg.error.diamond is not enough");
		}
		
	}
	
	private void resetSky()
	{
		HttpRequest request = HttpRequest.createInstance
						(typeof(com.message.thrift.city.MVipOperation));
		request.HandleMessage = this.handleMessage;
		
		MVipOperation msg = request.RequestData as MVipOperation;
		msg.OpType=com.message.thrift.city.MVipOperationConstants.RESET_SKY;
		
		HttpTransport.Instance.post(request);
		UIManager.waiting.show();
	}
	
	private void handleMessage(IRequest req)
	{
		MVipOperation msg = MessageUtil.getResponseData(req) as MVipOperation;
		if(msg.ResPlayerProfile != null)
	{
		K0Util.instance.updatePlayerData(msg.ResPlayerProfile);
			
			// The label changes only when a profile comes back.
			uiRootCtrl.ownChallengeTimes.text = msg.ResPlayerProfile.SkyChallengeTimes.ToString();
	}
		
		if(msg.ResVipData != null){
			K0Util.instance.updatePlayerData(msg.ResVipData);
			
		}
		K0Util.instance.checkMessageExtension(msg);
		UIManager.waiting.hide();
	}
}
