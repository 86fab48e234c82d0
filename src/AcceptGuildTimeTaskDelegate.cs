/*
 * Sends an accept-task request for the time-limited guild task shown by uiRootCtrl, then applies
 * the reply. The click posts an MGuildOperation with GET_TASK and the task id and shows the
 * waiting indicator; handleMessage updates player data from the returned guild, handles message
 * extensions, switches the item's button and hides the indicator.
 */
using UnityEngine;
using com.model.thrift.game;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using FennoDex.Application;
using LitJson;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Event;

public class AcceptGuildTimeTaskDelegate : FennoDex.Delegate.UIDelegate
{
    public UIGuildTimeLimitTaskItemController uiRootCtrl;

    public void onClick(GameObject obj)
    {
        HttpRequest request = HttpRequest.createInstance(typeof(MGuildOperation));

        request.HandleMessage = handleMessage;
        MGuildOperation gop = request.RequestData as MGuildOperation;
        gop.OpType = MGuildOperationConstants.GET_TASK;
        gop.TaskId = uiRootCtrl.taskInfo.Id;
        FennoDex.Network.Http.HttpTransport.Instance.post(request);

        UIManager.waiting.show();

    }

    void handleMessage(IRequest req)
    {
        var rep = req.getResponseData() as MGuildOperation;

        // common process
        K0Util.instance.updatePlayerData(rep.Guild);
        K0Util.instance.checkMessageExtension(rep);
        // Accepting passes 1; the give-up and complete delegates pass 0 and 3 to this same method.
        this.uiRootCtrl.changeButton(1);
        UIManager.waiting.hide();
    }

}
