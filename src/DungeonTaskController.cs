/*
 * Lets the player accept a dungeon task by clicking. onClick posts an accept request only while
 * the profile's dungeon task count is below 5. handleMessage then takes the task from the reply
 * and asks the current scene to pop the task-detail UI for it. The waiting indicator shown on send
 * is hidden only in that callback.
 */
using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;
using com.message.thrift.global;
using com.message.thrift.city;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex.Resource;
using TELROLIX.Native;

public class DungeonTaskController : MonoBehaviour, IInteractional {
	
	public DungeonController dunctrl;//洞穴的控制器
	
	void Start () {
	
	}
	
	public void onClick() {
		DPlayerProfile profile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		// At 5 or more nothing is sent and the click gives no feedback.
		if (profile.DungeonTaskNum < 5) {
			HttpRequest req = HttpRequest.createInstance(typeof(MTaskOperation));
			req.HandleMessage = handleMessage;
			MTaskOperation message = req.RequestData as MTaskOperation;
			message.OpType = MTaskOperationConstants.ACCEPT_DUNGEON_TASK;
			HttpTransport.Instance.post(req);
			UIManager.waiting.show();
		}
	}
	
	//回调方法
	private void handleMessage(IRequest req) {
		MTaskOperation message = MessageUtil.getResponseData(req) as MTaskOperation;
		DTask task = message.Task;
		string curScene = FennoDexApplication.Instance.Variables["current_scene"] as string;
		// Scene roots are stored under the scene name plus "Root", e.g. a current_scene of "Home"
		// looks up "HomeRoot".
		GameObject sceneRoot = FennoDexApplication.Instance.Variables[curScene+"Root"] as GameObject;
		GameEvent ge = LuaUtil.createGameEvent("Game.PopUI");
		ge.Param.Add("uiName", "UITaskDetail");
		ge.Param.Add("bundleName", "Global");
		ge.Param.Add("param", task);
		EventManager.Instance.pushEvent(ge, sceneRoot);
		UIManager.waiting.hide();
	}
	
}
