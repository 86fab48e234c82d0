/*
 * Polls the canteen draw log. Each invoke posts REFRESH_DRAW_PRIZE_LOG, and the response hands the
 * log lines to rootCtrl.initLogItem. It then pushes Game.UpdateCanteenLog again with delay "5" on
 * the canteen object, which keeps the refresh repeating. rootCtrl must be set before a response
 * arrives.
 */
using UnityEngine;
using FennoDex.Event;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Util;
using FennoDex.Action;
using FennoDex.Application;

public class UpdateCanteenLogAction : TimingAction {

	public UICanteenController rootCtrl = null;

	public override void execute (IEvent e)
	{
		base.execute (e);
	}

	void Start () {
			
	}

	protected override void handleInvoke ()
	{
		HttpRequest msg = HttpRequest.createInstance(typeof(com.message.thrift.city.MActivityOperation));
		msg.HandleMessage = handleHttpMessage;
		com.message.thrift.city.MActivityOperation requestMessage = (com.message.thrift.city.MActivityOperation)msg.RequestData;
		requestMessage.OpType = com.message.thrift.city.MActivityOperationConstants.REFRESH_DRAW_PRIZE_LOG;
		
		HttpTransport.Instance.post(msg);
		base.handleInvoke ();
	}
	protected void FixedUpdate ()
	{
		base.FixedUpdate ();
	}

	private void handleHttpMessage(IRequest req){
		com.message.thrift.city.MActivityOperation responseMessage = (com.message.thrift.city.MActivityOperation)MessageUtil.getResponseData(req);

		rootCtrl.initLogItem(responseMessage.ResLogList);

		// The next refresh is scheduled only from this handler, after the current log has been
		// shown.
		GameEvent updateCanteenLogEvent = LuaUtil.createGameEvent("Game.UpdateCanteenLog");
		LuaUtil.setGameEventParam(updateCanteenLogEvent,"delay","5");
		EventManager.Instance.pushEvent(updateCanteenLogEvent,rootCtrl.gameObject);
		K0Util.instance.checkMessageExtension(responseMessage);
	}
}
