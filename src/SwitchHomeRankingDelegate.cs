/*
 * Routes ranking tab clicks by object name to the controller on root: "Toggle-1" shows the guild
 * battle ranking, "Toggle-2" the VIP ranking and "Toggle-3" the king season ranking.
 */
using UnityEngine;
using FennoDex.Event;
using FennoDex.Delegate;
using com.model.thrift.game;

public class SwitchHomeRankingDelegate : UIDelegate {
	public GameObject root;

	private void Start(){
	}

	public void onClick(GameObject obj){
		UIHomeRankingController uiRoot = root.gameObject.GetComponent<UIHomeRankingController>();
		// Any other name does nothing.
		if(obj.name.Equals("Toggle-1")){
			uiRoot.guildBattleRanking();
		}else if(obj.name.Equals("Toggle-2")){
			uiRoot.vipRanking();
		}else if(obj.name.Equals("Toggle-3")){
			uiRoot.kingSeasonRanking();
		}
	}
}
