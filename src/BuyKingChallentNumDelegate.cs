/*
 * Buys extra king challenge attempts. A click checks the player's resource at index 1 and the
 * VIP's remaining purchase count, then asks for confirmation, and only the confirm callback sends
 * the request. The response writes the kingdom and VIP data back into player state and refreshes
 * the king scene's remaining-times label.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using com.message.thrift.city;
using LitJson;

public class BuyKingChallentNumDelegate : UIDelegate {
	public void onClick(GameObject obj){
		com.model.thrift.game.DPlayerProfile profileInfo = HomeController.getPlayerProfile();
		com.model.thrift.game.DVip vipInfo = FennoDexApplication.Instance.Variables["DVip"] as com.model.thrift.game.DVip;
		
		// The VIP spec entry is keyed by the VIP level as text, so level 3 reads spec item "3".
		com.model.bean.game.spec.IVip vipConfigInfo = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IVip>(vipInfo.VipLevel.ToString());
		// Below 20 the purchase is refused outright, and the purchase-count check runs only once
		// this passes.
		if(profileInfo.CurRes[1]<20){
			UIManager.Instance.popErrorDlg("ui.confirmDlg.error.diamond is not enough");
		}else if(vipInfo.KingBuyTimes >0){
			// Confirm-text arguments: the remaining purchase count, then the total configured for
			// this VIP level.
			object[] args = {vipInfo.KingBuyTimes, vipConfigInfo.KingBuyTimes};
			UIManager.Instance.popConfirmDlg("ui.King.isbuy",this.buy,null,"CommonConfirm-2",args);
		}else{
			UIManager.Instance.popErrorDlg("ui.King.notime");
		}
	}

	private void buy(){
		HttpRequest msg = HttpRequest.createInstance(typeof(MKingdomOperation));
		msg.HandleMessage = handleHttpMessage;
		MKingdomOperation requestMessage = (MKingdomOperation)msg.RequestData;
		requestMessage.OpType = MKingdomOperationConstants.BUY_CHALLENGE_NUM;
		
		HttpTransport.Instance.post(msg);
		UIManager.waiting.show();
	}

	private void handleHttpMessage (IRequest req){
		MKingdomOperation responseMessage = (MKingdomOperation)MessageUtil.getResponseData(req);
		K0Util.instance.updatePlayerData(responseMessage.ResKingdom);
		K0Util.instance.updatePlayerData(responseMessage.ResVip);
		JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as JsonData;
		UIKingSceneController.Instance.times.text = JsonUtil.getString("ui.kings.lefttime" , responseMessage.ResKingdom.KingCompetitionNum.ToString() );
		
		K0Util.instance.checkMessageExtension(responseMessage);
		UIManager.waiting.hide();
	}
}
