/*
 * The kingdom to challenge must already be stored as EnemyKingdom in the shared variables before
 * the click. The reply handler also runs checkMessageExtension on the response before the waiting
 * indicator is hidden.
 */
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
/// Sends a challenge-success kingdom operation against the stored "EnemyKingdom" and replaces the
/// local kingdom list with the reply.
/// </summary>
public class ChallentSuccessDelegate:UIDelegate
{
	public void onClick(GameObject obj)
	{
		HttpRequest request =HttpRequest.createInstance(typeof(MKingdomOperation));
		request.HandleMessage=handleHttpMessage;
		MKingdomOperation data =request.RequestData as MKingdomOperation;
		data.OpType=MKingdomOperationConstants.CHALLENGE_SUCCESS;
		// If EnemyKingdom is absent or not a DKingdom, the cast yields null and reading Id_I
		// throws before anything is posted.
		data.EnemyId=(FennoDexApplication.Instance.Variables["EnemyKingdom"] as DKingdom).Id_I;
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
