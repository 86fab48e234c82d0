/*
 * Posts a COMPELITE_TASK guild operation for the task held by uiRootCtrl, then applies the reply:
 * guild data, awards gained, resources consumed, the item's button state and message extensions.
 * The waiting indicator shown on click is hidden in handleMessage.
 */
using UnityEngine;
using com.model.thrift.game;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using FennoDex.Application;
using LitJson;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;

public class CompleteGuildTimeTaskDelegate : UIDelegate {

	public UIGuildTimeLimitTaskItemController uiRootCtrl;

    public void onClick(GameObject obj)
    {
		HttpRequest request = HttpRequest.createInstance(typeof(MGuildOperation));
        
        request.HandleMessage = handleMessage;
        MGuildOperation gop = request.RequestData as MGuildOperation;
        gop.OpType = MGuildOperationConstants.COMPELITE_TASK;
		gop.TaskId = uiRootCtrl.taskInfo.Id;
        HttpTransport.Instance.post(request);

        UIManager.waiting.show();

    }

    void handleMessage(IRequest req)
    {
        var rep = req.getResponseData() as MGuildOperation;
        
        // common process
        K0Util.instance.updatePlayerData(rep.Guild);
		// Award and Consume both go through updateAward, so gains and costs are applied by one
		// routine.
		K0Util.updateAward(rep.Award);
		K0Util.updateAward(rep.Consume);
		this.uiRootCtrl.changeButton (3);
		K0Util.instance.checkMessageExtension (rep);
        UIManager.waiting.hide();

		// The award display uses the task's own AwardList as held by the item, not a list from the
		// reply.
		LuaUtil.collectAward (uiRootCtrl.taskInfo.AwardList);
    }
}
