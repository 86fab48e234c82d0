/*
 * Asks the server for an arena opponent and caches the result. onClick posts an MArenaOperation
 * with OpType RANDOM_ENEMY and shows the shared waiting indicator. handleHttpMessage later
 * receives the response, stores its ReArena under the "DArena" application variable, passes the
 * response to checkMessageExtension and hides the indicator again.
 */
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Util;

public class OpenArenaDelegate : FennoDex.Delegate.UIDelegate
{
    public void onClick(UnityEngine.GameObject obj)
    {
        HttpRequest request = HttpRequest.createInstance(typeof(com.message.thrift.city.MArenaOperation));

        request.HandleMessage = new RequestCallback(handleHttpMessage);
        com.message.thrift.city.MArenaOperation req = request.RequestData as com.message.thrift.city.MArenaOperation;
        req.OpType = com.message.thrift.city.MArenaOperationConstants.RANDOM_ENEMY;

        HttpTransport.Instance.post(request);
        FennoDex.UI.UIManager.waiting.show();
    }

    void handleHttpMessage(IRequest req)
    {
        com.message.thrift.city.MArenaOperation resp = MessageUtil.getResponseData(req) as com.message.thrift.city.MArenaOperation;
        com.model.thrift.game.DArena darena = resp.ReArena;
        // Overwrites any arena stored earlier under this key.
        FennoDexApplication.Instance.Variables["DArena"] = darena;
        K0Util.instance.checkMessageExtension(resp);
        FennoDex.UI.UIManager.waiting.hide();
    }
}
