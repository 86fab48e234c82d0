using UnityEngine;
using com.message.thrift.city;
using com.model.thrift.game;

using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;

/// <summary>
/// Sends a challenge-success kingdom operation and replaces the local kingdom list with the reply.
/// </summary>
public class ChallentSuccessDelegate:UIDelegate
{
	public void onClick(GameObject obj)
	{
		HttpRequest request =HttpRequest.createInstance(typeof(MKingdomOperation));
		request.HandleMessage=handleHttpMessage;
		MKingdomOperation data =request.RequestData as MKingdomOperation;
		data.OpType=MKingdomOperationConstants.CHALLENGE_SUCCESS;
		// The enemy id is a fixed value here.
		data.EnemyId="237a94d6-d63c-40bc-bd9d-7123cfcee9f6";
		HttpTransport.Instance.post(request);
		UIManager.waiting.show();
	}

	private void handleHttpMessage(IRequest req)
	{
		MKingdomOperation response=MessageUtil.getResponseData(req) as MKingdomOperation;
		K0Util.instance.updatePlayerDataList("KingdomList",response.ResKingdomList);
		K0Util.instance.checkMessageExtension (response);
		UIManager.waiting.hide();
	}
}
