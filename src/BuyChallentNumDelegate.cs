/*
 * Buys more arena challenge attempts. onClick posts an MArenaOperation with op type BUY_NUMBER and
 * shows the waiting overlay. handleHttpMessage then writes the returned challenge count into the
 * PvP screen label and hides the overlay.
 */
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Config;
using FennoDex.Application;
using com.model.thrift.game;
using com.message.thrift.city;
using UnityEngine;

public class BuyChallentNumDelegate : UIDelegate {
	
	public void onClick(GameObject obj)
	{
		HttpRequest request = HttpRequest.createInstance(typeof(MArenaOperation));
		request.HandleMessage = handleHttpMessage;
		MArenaOperation op = request.RequestData as MArenaOperation;
		op.OpType = MArenaOperationConstants.BUY_NUMBER;
		HttpTransport.Instance.post(request);
		UIManager.waiting.show();
	}
	
    private void handleHttpMessage(IRequest req)
    {
        MArenaOperation op = MessageUtil.getResponseData(req) as MArenaOperation;
		// The label takes the count from the server reply rather than adding to the old value
		// locally.
		UIPvpController.Instance.challentNum.text = op.ReArena.ChallentNum.ToString();
        K0Util.instance.checkMessageExtension(op);
		UIManager.waiting.hide();
    }

}
