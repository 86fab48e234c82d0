/*
 * Runs a paid prize draw for the canteen screen. A click first checks the player's currency
 * against a configured price, then shows a confirm dialog whose accept callback sends a draw
 * request. The response handler writes the award into player data, hands results, prize list and
 * log to the controller, then plays the draw animation. The fields str and type carry the choice
 * from the click into the confirm callback, so they must be set before the dialog is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Delegate;
using com.model.thrift.game;
using FennoDex.Application;
using com.fennodex.framework.message.common;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Network;

public class PlayPrizeAnimationDelegate : UIDelegate 
{
	public UICanteenController rootCtrl;
	
	/// <summary>
	/// Confirm-dialog text key chosen by the last click; kept between clicks.
	/// </summary>
	string str = string.Empty;
	
	/// <summary>
	/// Draw type sent as AcType: 1 for the diamond button, 0 for the black-diamond button.
	/// </summary>
	int type = 0;
	
	public void onClick(GameObject obj)
	{
		int price = 0;
		DPlayerProfile playerProfile = HomeController.getPlayerProfile(false);
		// Each known button pairs a price constant with one currency slot: diamondButton checks
		// CurRes[1] against constant-46, blackDiaButton checks CurRes[2] against constant-45. Any
		// other name skips the check, leaves price at 0 and reuses str and type from the previous
		// click.
		if(obj.name.Equals("diamondButton"))
		{	
			type = 1;
			price  = (int)FennoDexApplication.getSpecItem<com.model.bean.game.spec.IConstant>("constant-46").Value;
			str = "ui.walfare.isdraw.r1";
			if (playerProfile.CurRes[1] <price)
			{
				UIManager.Instance.popErrorDlg("ui.buy.noenough.r1");
	    		return;
			}
		}
		else if(obj.name.Equals("blackDiaButton"))
		{
			type = 0;
			price = (int)FennoDexApplication.getSpecItem<com.model.bean.game.spec.IConstant>("constant-45").Value;
			str = "ui.walfare.isdraw.r2";
			if (playerProfile.CurRes[2] <price)
			{
				UIManager.Instance.popErrorDlg("ui.buy.noenough.r2");
	    		return;
			}
		}
		
		// Only the accept callback is given; the price is passed so the dialog can show the cost.
		UIManager.Instance.popConfirmDlg(str, playerPrize, null, "CommonConfirm-2",price);
	}
	
	private void playerPrize()
	{
		//无多次点击
		rootCtrl.bt1.isEnabled = false;
		rootCtrl.bt2.isEnabled = false;
		rootCtrl.bt3.isEnabled = false;
		
		// Posts a DRAW_PRIZE operation for the current type; the reply arrives in
		// handleHttpMessage, which hides the waiting indicator shown here.
		HttpRequest req = HttpRequest.createInstance (typeof(MActivityOperation));
		req.HandleMessage = handleHttpMessage;
		
		MActivityOperation reqData = req.RequestData as MActivityOperation;
		reqData.OpType = MActivityOperationConstants.DRAW_PRIZE;
		reqData.AcType = type;
		HttpTransport.Instance.post (req);
		
		UIManager.waiting.show ();
	}
	
	private void handleHttpMessage (IRequest req)
	{		
		MActivityOperation resData = MessageUtil.getResponseData(req) as MActivityOperation;
		
		//奖品种类和数量
		List<int> reslist = resData.Result;
		
		AwardWrapper aw = resData.Award;
		// Each award list is merged into player data only when the server sent it; BagHeroList is
		// stored under the key HeroBagList.
		if(resData.Award != null)
		{
			if(aw.EquipChipList != null)
			{
				K0Util.instance.updatePlayerDataList("EquipChipList", aw.EquipChipList);
			}

			if(aw.EquipList != null)
			{
				K0Util.instance.updatePlayerDataList("EquipList", aw.EquipList);
			}
			
			if(aw.GemList != null)
			{
				K0Util.instance.updatePlayerDataList("GemList", aw.GemList);
			}
			
			if(aw.MedicaList != null)
			{
				K0Util.instance.updatePlayerDataList("MedicaList", aw.MedicaList);
			}
					
			if(aw.PropList != null)
			{
				K0Util.instance.updatePlayerDataList("PropList", aw.PropList);
			}
			
			if(aw.BagHeroList != null)
			{
				K0Util.instance.updatePlayerDataList("HeroBagList", aw.BagHeroList);
			}
			
			if(aw.HeroChipList != null)
			{
				K0Util.instance.updatePlayerDataList("HeroChipList", aw.HeroChipList);
			}
			
			if(aw.PlayerProfile != null)
			{
				K0Util.instance.updatePlayerData (aw.PlayerProfile);
			}
			
			if (aw.BagProfile != null)
			{
				K0Util.instance.updatePlayerData (aw.BagProfile);
			}
		}
		
		//奖品log,字符串
		List<string> log = resData.ResLogList;
		
		//菜单id--奖品总集合
		string menuPrize = resData.PrizeRefId;
	
		//配置数据供动画里调用
		rootCtrl.setPrizeResult(reslist);
		// These setters must run before playAnimation, because the animation reads the stored
		// result, prize list and log.
		rootCtrl.setAwardIdList(menuPrize);
		rootCtrl.initLogItem(log);
			
		UIManager.waiting.hide ();

		rootCtrl.playAnimation("yaojiangAnimation");
		K0Util.instance.checkMessageExtension (resData);
	}
}
