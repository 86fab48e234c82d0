/*
 * Runs building AI on a timer: each firing calls onAIFrame once on every building in the city's
 * buildingTable. It then pushes a new Game.BuildingAI event with the same city controller and a
 * delay of 3, so the cycle repeats.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Util;

/*建筑AI行为组*/
public class BuildingAIAction : TimingAction{
	private HomeController cityCtrl;

	public override void execute(IEvent e) {
		base.execute(e);
		System.Object v = null;
		// The city controller is stored only when the event carries it; without it, handleInvoke
		// skips both the AI pass and the reschedule.
		if(e.Param.TryGetValue("cityCtrl", out v)){
			this.cityCtrl = (HomeController)v;
		}
	}
	
	protected override void handleInvoke(){
		
		if(cityCtrl!=null){
            foreach (KeyValuePair<int, BuildingController> kv in cityCtrl.buildingTable) {
                BuildingController ctrl = kv.Value;
                ctrl.onAIFrame();
            }
		}
		//AI事件迭代
		if(cityCtrl!=null){
			GameEvent buildingAIEvent = LuaUtil.createGameEvent("Game.BuildingAI");
			buildingAIEvent.Param.Add("cityCtrl", cityCtrl);
			buildingAIEvent.Param.Add("delay","3");
			EventManager.Instance.pushEvent(buildingAIEvent, cityCtrl.gameObject);
		}
		
		base.handleInvoke();
	}

    
}
