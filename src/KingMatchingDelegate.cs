/*
 * Runs king competition matchmaking. The response stores the kingdom, saves the sorted enemies and
 * their VIP levels as "RandEnemyKings" and "RandEnemyVips", passes the enemies to the scene
 * controller, and starts a waiting animation and countdown. Update then ticks the countdown and
 * switches to "star" after just over 5 unscaled seconds. With no enemies, a Game.NoEnemy event
 * goes to the king scene root instead.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Delegate;
using FennoDex.Application;
using FennoDex.Controller;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class KingMatchingDelegate : UIDelegate {

	public UIKingSceneController ctrl;

	/// <summary>
	/// Unscaled seconds since matching started; it resets when the state switches.
	/// </summary>
	private float time = 0;
	private IConstant constInfo;

	void OnEnable(){
		// Animation events raised through the scene controller are routed into
		// handleAnimationEvent.
		ctrl.animationCallback = handleAnimationEvent;
	}
	
	public void onClick(GameObject obj){
		com.model.thrift.game.DKingdom dkingdom = FennoDexApplication.Instance.Variables["DKingdom"] as com.model.thrift.game.DKingdom;

		HttpRequest msg = HttpRequest.createInstance(typeof(MKingdomOperation));
		msg.HandleMessage = handleHttpMessage;
		MKingdomOperation requestMessage = (MKingdomOperation)msg.RequestData;
		requestMessage.OpType = MKingdomOperationConstants.COMPETITION_MATCHING;
		requestMessage.MatchingType = "1";
		
		HttpTransport.Instance.post(msg);
		UIManager.waiting.show();
	}
	
	private void handleHttpMessage(IRequest req){
		MKingdomOperation responseMessage = (MKingdomOperation)MessageUtil.getResponseData(req);

		if(responseMessage.ResKingdom != null){
			K0Util.instance.updatePlayerData(responseMessage.ResKingdom);
		}

		if(responseMessage.ResEnemyKings != null){
			
			List<com.model.thrift.game.DKingdom> kingDatas = responseMessage.ResEnemyKings; 

			kingDatas.Sort(ListCompare);

			for(int i = 0;i<kingDatas.Count;i++){
				Debug.Log(kingDatas[i].KingFighting);
			}

			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"RandEnemyKings",kingDatas);
			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"RandEnemyVips",responseMessage.ResVipLvList);

			ctrl.setEnemyInfo(kingDatas);

			ctrl.playAnimation("king-2Animation");
			ctrl.changeState("wait");
			
			constInfo = FennoDexApplication.getSpecItem<IConstant>("constant-29");
			// The countdown starts from constant-29's value in seconds, so 90 shows "01:30".
			ctrl.timeL.text = string.Format("{0:00}:{1:00}",(int)constInfo.Value/60, constInfo.Value%60);
			ctrl.matching = true;
		}else{
			GameEvent sec = LuaUtil.createGameEvent("Game.NoEnemy");
			GameObject obj = FennoDexApplication.Instance.Variables["KingSceneRoot"] as GameObject;
			EventManager.Instance.pushEventAndExcute(sec,obj);
		}

		K0Util.instance.checkMessageExtension(responseMessage);
		UIManager.waiting.hide();
	}

	void Update(){
		if(ctrl.matching){
			// Remaining time is Value minus whole elapsed seconds modulo Value: with Value 90 and
			// time 2.7 it shows 88 as "01:28". This depends on constInfo, which is loaded just
			// before matching turns true.
			ctrl.timeL.text = string.Format("{0:00}:{1:00}",(int)(constInfo.Value - ((int)time%constInfo.Value))/60, (constInfo.Value - ((int)time%constInfo.Value))%60);
			time += Time.unscaledDeltaTime;
			if(time > 5){
				ctrl.changeState("star");
				ctrl.matching = false;
				time = 0;
			}
		}
	}

	public void handleAnimationEvent(string eve){
		if(eve.Contains("over")){
			ctrl.playAnimation("king-3Animation");
		}
		// "overBack" also contains "over", so both branches run and king-2Animation is the last
		// one requested.
		if(eve.Contains("overBack")){
			ctrl.playAnimation("king-2Animation");
		}
	}

	/// <summary>
	/// Orders kingdoms by ascending KingFighting: -1 puts left first when right's value is larger.
	/// </summary>
	protected int ListCompare (com.model.thrift.game.DKingdom left, com.model.thrift.game.DKingdom right)
	{
		if (right.KingFighting > left.KingFighting) {
			return -1;
		}
		return 1;
	}
}
