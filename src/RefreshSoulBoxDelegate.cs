/*
 * Refreshes the soul box after a few checks. The refresh price and the required VIP level come
 * from spec item "1"; too low a VIP level or too few diamonds ends in an error dialog. Otherwise a
 * confirm dialog showing the price leads to confirmRefresh, which posts a RAND_SOUL_HERO hotel
 * operation for the current city. The handler stores the returned profile and has ctrl rebuild the
 * boxes, heads and selection state from it.
 */
using UnityEngine;

using FennoDex.UI;
using FennoDex.Delegate;
using FennoDex.Util;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;


public class RefreshSoulBoxDelegate : UIDelegate 
{
	public UISoulBoxManagerController ctrl;
	
	public void onClick(GameObject obj)
	{
		ISoulBox soulBox = FennoDexApplication.getSpecItem<ISoulBox>("1");
		int refreshPrice = soulBox.RefreshPrice;
		int refreshNeedVip = soulBox.RefreshVipLv;
		
		if((FennoDexApplication.Instance.Variables["DVip"] as DVip).VipLevel < refreshNeedVip)
		{
			// The required level read from the spec is passed as the dialog argument.
			UIManager.Instance.popErrorDlg("ui.confirmDlg.error.this function need 8 of vipLevel", refreshNeedVip);
			return;
		}
		// A balance equal to the price passes; only a strictly smaller balance is rejected.
		if(HomeController.getPlayerProfile().CurRes[DResource.DIAMOND_K] < refreshPrice)
		{
			UIManager.Instance.popErrorDlg("ui.confirmDlg.error.diamond is not enough");
			return;
		}
		UIManager.Instance.popConfirmDlg("ui.confirmDlg.sure refresh soulbox", confirmRefresh, null, "CommonConfirm-2", new object[]{refreshPrice});
	}
	
	private void confirmRefresh()
	{
		HttpRequest request = HttpRequest.createInstance(typeof(MHotelOperation));
		request.HandleMessage = this.handleMessage;
		
		MHotelOperation msg = request.RequestData as MHotelOperation;
		msg.OpType = MHotelOperationConstants.RAND_SOUL_HERO;
		DCity city = HomeController.getCity();
		msg.CityId = city.Id_I;
		
		HttpTransport.Instance.post(request);
		UIManager.waiting.show();
	}
	
	private void handleMessage(IRequest req)
	{
		MHotelOperation msg = MessageUtil.getResponseData(req) as MHotelOperation;
	
		K0Util.instance.updatePlayerData(msg.ResPlayerProfile);
		
		
		
		K0Util.instance.checkMessageExtension(msg);
		ctrl.createBox(msg.ResPlayerProfile);
		ctrl.createHead(msg.ResPlayerProfile);
		ctrl.refreshSelectBoxState();
		UIManager.waiting.hide();
	}
}
