/*
 * Reports a won king competition. The click sends COMPETITION_SUCCESS against the kingdom in the
 * "EnemyKingdom" variable, with difficulty fixed at 1. The response stores the updated kingdom,
 * calls popUI(1, true) and clears the waiting indicator.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using com.message.thrift.city;

public class EnterKingBattleDelegate : UIDelegate {
	public void onClick(GameObject obj){
		com.model.thrift.game.DKingdom enemyInfo = FennoDexApplication.Instance.Variables["EnemyKingdom"] as com.model.thrift.game.DKingdom;

		HttpRequest msg = HttpRequest.createInstance(typeof(MKingdomOperation));
		msg.HandleMessage = handleHttpMessage;
		MKingdomOperation requestMessage = (MKingdomOperation)msg.RequestData;
		requestMessage.OpType = MKingdomOperationConstants.COMPETITION_SUCCESS;
		// The "EnemyKingdom" variable must be set before the click, since its Id_I is read
		// directly.
		requestMessage.EnemyId = enemyInfo.Id_I;
		requestMessage.Difficulty = 1;

		HttpTransport.Instance.post(msg);
		UIManager.waiting.show();
	}
	
	private void handleHttpMessage (IRequest req){
		MKingdomOperation responseMessage = (MKingdomOperation)MessageUtil.getResponseData(req);

		K0Util.instance.updatePlayerData(responseMessage.ResKingdom);
		UIManager.Instance.popUI(1,true);
		K0Util.instance.checkMessageExtension(responseMessage);
		UIManager.waiting.hide();
	}
}
