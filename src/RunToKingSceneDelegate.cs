/*
 * Sends a kingdom RUN operation to the server behind a waiting overlay. The reply updates the
 * cached kingdom data, refreshes the king scene UI, closes the top popup and hides the overlay.
 */
using com.message.thrift.city;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;

public class RunToKingSceneDelegate : FennoDex.Delegate.UIDelegate
{
    public RunToKingSceneDelegate()
    {
    }

    public void onClick(UnityEngine.GameObject obj)
    {
        HttpRequest httpRequest = HttpRequest.createInstance(typeof(MKingdomOperation));
        httpRequest.HandleMessage = new RequestCallback(handleHttpMessage);
        MKingdomOperation mKingdomOperation = httpRequest.RequestData as MKingdomOperation;
        mKingdomOperation.OpType = MKingdomOperationConstants.RUN;
        HttpTransport.Instance.post(httpRequest);
        UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest req)
    {
        MKingdomOperation mKingdomOperation = MessageUtil.getResponseData(req) as MKingdomOperation;
        K0Util.instance.updatePlayerData(mKingdomOperation.ResKingdom);
        UIKingSceneController.Instance.refreshInfo();
        UIManager.Instance.popUI(1, true);
        K0Util.instance.checkMessageExtension(mKingdomOperation);
        // The overlay shown in onClick is hidden only here, after the reply has been handled.
        UIManager.waiting.hide();
    }
}
