/*
 * Moves a role or monster to one position and then attacks another. execute forwards the
 * controller to a Game.RunTo event that runs immediately on roleObject. Update polls moveAction
 * and, once it has finished, pushes a Game.AttackTo event with the attack position and optional
 * rate, then ends this action.
 */
using UnityEngine;
using FennoDex.Event;
using FennoDex.Action;
using FennoDex.Util;

/*移动到指定位置--单次移动--无AI*/
public class MoveAttackAction : FrameAction {
    private System.Object roleCtrl;
    private System.Object pos;
    private System.Object attackPos;
    private System.Object rate;

    public AbstractAction moveAction;
    public GameObject roleObject;
	
	bool isMonster;

    public override void execute(IEvent e) {
        base.execute(e);
		// Falls back to monsterCtrl when roleCtrl is absent. isMonster then picks the parameter
		// name used in both the move and attack events, so their receivers read the same key.
		if(!e.Param.TryGetValue("roleCtrl",out roleCtrl)){
			roleCtrl = e.Param["monsterCtrl"];
			isMonster = true;
		}
        e.Param.TryGetValue("rate", out rate);
        pos = e.Param["pos"];
        attackPos = e.Param["attackPos"];
		GameEvent moveEvent = LuaUtil.createGameEvent ("Game.RunTo");
		if(isMonster){
			LuaUtil.setGameEventParam(moveEvent, "monsterCtrl", roleCtrl);
		}else{
			LuaUtil.setGameEventParam(moveEvent, "roleCtrl", roleCtrl);
		}
        LuaUtil.setGameEventParam(moveEvent, "targetPos", pos);
        EventManager.Instance.pushEventAndExcute(moveEvent, roleObject);
    }

    void Update() {
        if (Finished || isPaused) {
            return;
        }
        
        if (moveAction.Finished) {      
			GameEvent attackEvent = LuaUtil.createGameEvent ("Game.AttackTo");
			if(isMonster){
				LuaUtil.setGameEventParam(attackEvent, "monsterCtrl", roleCtrl);
			}else{
				LuaUtil.setGameEventParam(attackEvent, "roleCtrl", roleCtrl);
			}
            if (rate != null) {
                LuaUtil.setGameEventParam(attackEvent, "rate", rate);
            }
            LuaUtil.setGameEventParam(attackEvent, "targetPos", attackPos);
            EventManager.Instance.pushEvent(attackEvent, roleObject);
			
			this.finish();
        }
    }
}
