/*
 * Redeems a conversion code. The click reads the put field of the UIGiftController on uiRoot,
 * sends its value as ConversionCodeId in an activity request, and shows the waiting indicator. The
 * handler only hides that indicator and shows the ui.reward.sent message.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;

public class ConvertGiftDelegate : UIDelegate {
	
	public GameObject uiRoot;
	
	public void onClick(GameObject obj){
		UIGiftController giftCtrl = uiRoot.GetComponent<UIGiftController>();
		com.model.thrift.game.DKingdom enemyInfo = FennoDexApplication.Instance.Variables["DKingdom"] as com.model.thrift.game.DKingdom;
		
		HttpRequest msg = HttpRequest.createInstance(typeof(MActivityOperation));
		msg.HandleMessage = handleHttpMessage;
		MActivityOperation requestMessage = (MActivityOperation)msg.RequestData;
		requestMessage.OpType = MActivityOperationConstants.ConversionCode;
		requestMessage.ConversionCodeId = giftCtrl.put.value.ToString();
		
		HttpTransport.Instance.post(msg);
		UIManager.waiting.show();
	}
	
	private void handleHttpMessage (IRequest req){
		MKingdomOperation responseMessage = MessageUtil.getResponseData(req) as MKingdomOperation;
		UIManager.waiting.hide();
		UIManager.Instance.popErrorDlg("ui.reward.sent");
	}
}
