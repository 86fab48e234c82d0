/*
 * Requests the sorted kingdom ranking from the server and stores the returned list under
 * "KingdomList" in player data, with the waiting indicator shown until the reply arrives.
 */
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class RankingDelegate: UIDelegate
{
    public void onClick(GameObject obj)
    {
        HttpRequest request = HttpRequest.createInstance(typeof(MKingdomOperation));
        request.HandleMessage = handleHttpMessage;
        MKingdomOperation message = request.RequestData as MKingdomOperation;
        message.OpType = MKingdomOperationConstants.SORT;
        HttpTransport.Instance.post(request);
        UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest req)
    {
        MKingdomOperation response = MessageUtil.getResponseData(req) as MKingdomOperation;
        // Only the stored list changes; this handler does not refresh any view itself.
        K0Util.instance.updatePlayerDataList("KingdomList", response.ResKingdomList);
        K0Util.instance.checkMessageExtension(response);
        UIManager.waiting.hide();
    }
}
