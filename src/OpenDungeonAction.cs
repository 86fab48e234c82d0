/*
 * Converts a dungeon to normal on the server while fading a shared mask over the screen. execute
 * posts the change request and turns the mask on at zero alpha. Update then fades the mask in over
 * half a second and waits for the response. It applies the new dungeon and city data once, fades
 * the mask out over two seconds, resets its flags and re-inits the challenge controller before
 * finishing. The response handler only stores the reply, so all data changes happen inside Update.
 */
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.StateMachine;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using FennoDex.Resource;
using FennoDex.Application;

public class OpenDungeonAction : FrameAction {
	//共享的UI资源
	public GameObject switchMask;
	//准备升级gameObject获取的标志
	private bool running = false;
	//请求完毕回调返回是否为true
	private bool hasReceiveMsg = false;
	private DungeonController dungeonCtrl;
	private tk2dSprite mask;
	private float timer = 0;
	private MDungeonOperation res;
	private bool tempMark = false;
	private bool forward = true;

	public OpenDungeonAction() {
	}

	public override void execute (IEvent e)
	{
		// Further executions are ignored until the current fade cycle resets running.
		if (running) {
			return;
		}
		running = true;
		base.execute(e);
		if (switchMask != null) {
			switchMask.SetActive (true);
			mask = switchMask.GetComponent<tk2dSprite> ();
			// The mask starts fully transparent so Update can fade it in.
			mask.color = new Color (1, 1, 1, 0);
		}
		dungeonCtrl = e.Param ["dungeonCtrl"] as DungeonController;
		HttpRequest req = HttpRequest.createInstance(typeof(MDungeonOperation));
		req.HandleMessage = this.handleHttpMessage;
		MDungeonOperation message = req.RequestData as MDungeonOperation;
		message.OpType = MDungeonOperationConstants.CHANGE_TO_NORMAL;
		message.DungeonId = dungeonCtrl.data.Id_I;
		HttpTransport.Instance.post(req);
	}

	private void handleHttpMessage(IRequest req) {
		// Stored here and applied by Update once the fade-in has finished.
		res = MessageUtil.getResponseData(req) as MDungeonOperation;
		hasReceiveMsg = true;
	}
	private void Update (){
		if (running && mask != null) {
			// Fade-in phase: alpha is timer/0.5, so after 0.25 seconds it is 0.5, and at 0.5
			// seconds the phase switches.
			if(forward){
				timer = timer + Time.deltaTime;
				mask.color = new Color(1,1,1,Mathf.Clamp(timer/0.5f,0,1));
				if(timer >= 0.5f){
					timer = 0;
					forward = false;
				}
			}else{
				// The mask stays fully opaque while the reply is pending.
				if(hasReceiveMsg){
					// tempMark makes the dungeon and city update run exactly once per cycle.
					if(!tempMark){
						mask.color = new Color(1,1,1,1);
						DDungeon data = K0Util.instance.updatePlayerData("DungeonList", res.ResDungeon) as DDungeon;
						dungeonCtrl.setData(data);
						dungeonCtrl.homeRoot.adjustDungeon();
						DCity city = res.ResCity;
						if(city != null){
							city = K0Util.instance.updatePlayerData(city) as DCity;
							dungeonCtrl.homeRoot.setData(city);
						}
						tempMark = true;
					}else{
						timer = timer + Time.deltaTime;
						// Fade-out over 2 seconds: after 1 second the alpha is 0.5.
						mask.color = new Color(1,1,1,Mathf.Clamp(1-timer/2.0f,0,1));
						if(timer >= 2.0f){
							// Every flag is reset so the next execute starts a fresh cycle.
							timer = 0;
							forward = true;
							running = false;
							tempMark = false;
							hasReceiveMsg = false;
							switchMask.SetActive(false);
							if(dungeonCtrl != null){
								dungeonCtrl.challenageCtrl.init();
							}
							finish ();
						}
					}
				}
			}

		}
	}
}
