/*
 * Posts a GIVE_UP_TASK guild operation for the time-limited task in uiRootCtrl and, on reply,
 * updates player data from the guild, handles message extensions and resets the item's button. The
 * waiting indicator spans the request.
 */
using UnityEngine;
using com.model.thrift.game;
using com.message.thrift.city;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;
using LitJson;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.Event;

public class GiveUpGuildTimeTaskDelegate : UIDelegate {

	public UIGuildTimeLimitTaskItemController uiRootCtrl;

    public void onClick(GameObject obj)
    {
		HttpRequest request = HttpRequest.createInstance(typeof(MGuildOperation));
        
        request.HandleMessage = handleMessage;
        MGuildOperation gop = request.RequestData as MGuildOperation;
        gop.OpType = MGuildOperationConstants.GIVE_UP_TASK;
		gop.TaskId = uiRootCtrl.taskInfo.Id;
        HttpTransport.Instance.post(request);

        UIManager.waiting.show();

    }

    void handleMessage(IRequest req)
    {
        var rep = req.getResponseData() as MGuildOperation;
        
        // common process
        K0Util.instance.updatePlayerData(rep.Guild);
		K0Util.instance.checkMessageExtension(rep);
		// Giving up passes 0 to the same method that accept and complete call with 1 and 3.
		this.uiRootCtrl.changeButton (0);
        UIManager.waiting.hide();
    }
}
