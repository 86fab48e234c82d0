/*
 * Sends an arena UPDATE operation to the server each time the timer fires and passes the reply to
 * the message-extension check. It then queues a fresh Game.UpdateArena event with a delay of "5"
 * on the PvP controller's object.
 */
using com.message.thrift.city;

using FennoDex.Action;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Event;
using FennoDex.Util;

public class UpdateArenaAction : TimingAction {
    public override void execute(IEvent e) {
        base.execute(e);
    }

    protected override void handleInvoke() {
        base.handleInvoke();
        HttpRequest request = HttpRequest.createInstance(typeof(MArenaOperation));
        request.HandleMessage = handleHttpMessage;
        MArenaOperation data = request.RequestData as MArenaOperation;
        data.OpType = MArenaOperationConstants.UPDATE;
        HttpTransport.Instance.post(request);

        GameEvent event1 = LuaUtil.createGameEvent("Game.UpdateArena");
        LuaUtil.setGameEventParam(event1, "delay", "5");
        EventManager.Instance.pushEvent(event1, UIPvpController.Instance.gameObject);
    }

    private void handleHttpMessage(IRequest req) {
        MArenaOperation res = MessageUtil.getResponseData(req) as MArenaOperation;
        K0Util.instance.checkMessageExtension(res);
    }
}
