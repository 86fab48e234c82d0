/*
 * Polls the kingdom season on a timer. Each handleInvoke posts an UPDATE request carrying the
 * cached "DKingdomSeason". It then pushes "Game.UpdateKingSeason" with a delay of "5" to the
 * "KingSeasonRoot" object, so the poll repeats. When the reply's season, current stage or state
 * differs from the record that was sent, updateInfo stores the returned records in the application
 * variables and re-initialises the season scene's main UI.
 */
using System.Collections.Generic;
using FennoDex.Action;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;
using com.model.thrift.game;
using com.message.thrift.city;
using UnityEngine;

public class UpdateKingSeasonAction : TimingAction
{
	DKingdomSeason season;
	public override void execute(IEvent e)
	{
		base.execute(e);
	}
	
	void Start()
    {
	}

    protected override void handleInvoke()
    {
		HttpRequest request = HttpRequest.createInstance(typeof(MKingdomSeasonOperation));
        request.HandleMessage = handleHttpMessage;
        MKingdomSeasonOperation data = request.RequestData as MKingdomSeasonOperation;
 		data.OpType = MKingdomSeasonOperationConstants.UPDATE;
		// The sent record is kept in a field so that the reply is compared against it, even after
		// updateInfo has replaced "DKingdomSeason".
		season = FennoDexApplication.Instance.Variables["DKingdomSeason"] as DKingdomSeason;
		data.ResKingdomSeason = season;
        HttpTransport.Instance.post(request);
		
		// 事件，5秒后再次请求
		GameEvent e = LuaUtil.createGameEvent("Game.UpdateKingSeason");	
		// The next poll is scheduled as soon as this request is posted, without waiting for its
		// reply to arrive.
		LuaUtil.setGameEventParam(e, "delay", "5");
		GameObject root = FennoDexApplication.Instance.Variables["KingSeasonRoot"] as GameObject;
		EventManager.Instance.pushEvent(e, root);
		
		base.handleInvoke();
    }
	
    private void handleHttpMessage(IRequest req)
    {
        MKingdomSeasonOperation res = MessageUtil.getResponseData(req) as MKingdomSeasonOperation;
		
		// 状态切换
		DKingdomSeason resKingdomSeason = res.ResKingdomSeason;
		// The three checks are independent, so a reply that changes season, stage and state
		// together calls updateInfo three times.
		if(resKingdomSeason.Season != season.Season) {
			// 切换了周期
			this.updateInfo(res);
		}
		if(resKingdomSeason.CurKingdomSeasonStage != season.CurKingdomSeasonStage) {
			// 切换stage
			this.updateInfo(res);
		}
		if(resKingdomSeason.State != season.State) {
			// 切换状态
			this.updateInfo(res);
		}
	
		// 服务器提示
        K0Util.instance.checkMessageExtension(res);
    }
	
	// 切换状态需重新请求数据
	private void updateInfo(MKingdomSeasonOperation res) {
		// 16强
        if(res.MatchingList != null) {
			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "KingdomSeasonMatchingSixteenList", res.MatchingList);
        }
		
		// 自己32强对战
		if(res.SelfMatch != null) {
			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "SelfKingdomSeasonMatching", res.SelfMatch);
		} else {
			// A null SelfMatch removes the stored entry, while the other optional fields keep
			// their old value when the reply leaves them null.
			if(FennoDexApplication.Instance.Variables.ContainsKey("SelfKingdomSeasonMatching")) {
				FennoDexApplication.Instance.Variables.Remove("SelfKingdomSeasonMatching");
			}
		}
		
		// 三甲领主
		if(res.ResKingdomList != null) {
			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "KingSeasonKingList", res.ResKingdomList);
        }
		
		// 三四名stage id
		if(res.ThridSeasonStage != null) {
			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "ThirdKingdomSeasonStage", res.ThridSeasonStage);
		}

		// 三四名对战
		if(res.ThridMatch != null) {
			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "ThirdKingdomSeasonMatching", res.ThridMatch);

		}

		// 玩家DKingdom model对象
		if(res.ResKingdom != null) {
			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "EnemyKingdom", res.ResKingdom);
		}
		
		// stage id 
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "CurKingdomSeasonStage", res.SeasonStage);
		
		// 国战周期
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "DKingdomSeason", res.ResKingdomSeason);

		// 调用刷新方法
		GameObject root = FennoDexApplication.Instance.Variables["KingSeasonRoot"] as GameObject;
		// Before this refresh, SeasonStage and ResKingdomSeason are stored even when null, and the
		// new "DKingdomSeason" becomes the record the next poll sends.
		KingdomSeasonSceneController shetuanCtrl = root.GetComponent<KingdomSeasonSceneController>();
		shetuanCtrl.mainUI.init();
	
	}
	
	private void backHome() {
		FennoDexApplication.switchScene("Home", null);
	}
}
