/*
 * Reports an arena victory by posting a success operation that carries the opponent arena stored
 * under "enemyArena". The response only goes through message-extension processing, then the
 * waiting indicator is hidden.
 */
using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class ArenaSuccessDelegate : UIDelegate
{
	public ArenaSuccessDelegate ()
	{
	}

	public new void onClick(GameObject obj)
	{
		HttpRequest req = HttpRequest.createInstance(typeof(MArenaOperation));
		req.HandleMessage = handleHttpMessage;
		MArenaOperation message = req.RequestData as MArenaOperation;
		message.OpType = MArenaOperationConstants.SUCCESS;
		// Whatever the arena setup stored as the opponent is sent as-is in the success message.
		DArena arena = FennoDexApplication.Instance.Variables["enemyArena"] as DArena;
		message.ReArena = arena;

		HttpTransport.Instance.post(req);
		UIManager.waiting.show();
	}	

	void handleHttpMessage(IRequest req)
	{
		MArenaOperation message = MessageUtil.getResponseData(req) as MArenaOperation;

		K0Util.instance.checkMessageExtension(message); 

		UIManager.waiting.hide();
	}
}
