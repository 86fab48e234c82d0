/*
 * Starts an arena fight against the enemy on the prepare screen. onClick checks, in order, that
 * the player's own arena record exists, that exactly five team slots are filled and that challenge
 * attempts remain. Only then does it post a FIGHT request carrying the enemy profile from the
 * prepare controller. The reply handler raises "Game.EnterPvp" on root and passes that same
 * prepare controller along as an event parameter.
 */
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Config;
using FennoDex.Application;
using com.model.thrift.game;
using com.message.thrift.city;
using UnityEngine;

public class EnterPvpDelegate : UIDelegate {
	
	public GameObject root;
	public void onClick(GameObject obj)
	{
		DArena arena = FennoDexApplication.Instance.Variables["selfArena"] as DArena;
		if(arena == null) {
			return;
		}
		UIPvpEnemyPrepareController rootCtrl = root.GetComponent<UIPvpEnemyPrepareController>();
		// The count must be exactly five, so four or six filled slots both show the error dialog.
		if(rootCtrl.teamCtrl.Count != 5) {
			UIManager.Instance.popErrorDlg("ui.confirmDlg.error.people no enough");
			return;
		}
		// This uses the locally cached count, so a value of zero or below stops here without any
		// server call.
		if(arena.ChallentNum <= 0) {
			GameEvent e = LuaUtil.createGameEvent(FrameworkEventType.COMMON_ERROR);
        	e.Param.Add ("message","have no challent num");
        	EventManager.Instance.pushEvent(e,FennoDexApplication.Instance.gameObject);
			return;
		}
		HttpRequest request = HttpRequest.createInstance(typeof(MArenaOperation));
		request.HandleMessage = handleMessage;
		MArenaOperation op = request.RequestData as MArenaOperation;
		op.OpType = MArenaOperationConstants.FIGHT;
		op.ReArena = rootCtrl.profileData;
		HttpTransport.Instance.post(request);
		UIManager.waiting.show();
	}
	
    private void handleMessage(IRequest req)
    {
        MArenaOperation op = MessageUtil.getResponseData(req) as MArenaOperation;
		
		// 发送事件 战斗准备信息
		GameEvent e = LuaUtil.createGameEvent("Game.EnterPvp");
		UIPvpEnemyPrepareController rootCtrl = root.GetComponent<UIPvpEnemyPrepareController>();
		e.Param.Add("UIPvpEnemyPrepareController", rootCtrl);
		EventManager.Instance.pushEvent(e, root);
		
        K0Util.instance.checkMessageExtension(op);
		UIManager.waiting.hide();
    }

}
