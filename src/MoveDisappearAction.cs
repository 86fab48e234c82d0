/*
 * Moves a hero to a target and then destroys its object. execute reads the run flag and an
 * optional jump flag. With jump it plays the shengli animation and starts a Game.JumpTiming with a
 * 0.85 delay; otherwise it starts the move at once. Update waits for the jump to end before
 * moving. When the run or walk action finishes, it notifies the hero and destroys roleObject.
 */
using UnityEngine;
using FennoDex.Event;
using FennoDex.Action;
using FennoDex.Util;

/*移动到指定位置--单次移动--无AI*/
public class MoveDisappearAction : FrameAction {
    private System.Object roleCtrl;
    private System.Object pos;

    public AbstractAction moveAction;
    public AbstractAction runAction;
    public AbstractAction jumpAction;
    public GameObject roleObject;
	
	bool isRun;
    bool isJump;
    /// <summary>
    /// Set by startMove; it keeps Update from starting the move twice and gates the finish checks.
    /// </summary>
    bool hasMove;
    HeroController heroCtrl;

    public override void execute(IEvent e) {
        base.execute(e);
        roleCtrl = e.Param["roleCtrl"];
        pos = e.Param["targetPos"];
        isRun = (bool)e.Param["run"];
        System.Object jumpValue = null;
        if (e.Param.TryGetValue("jump", out jumpValue))
        {
            // Without the jump key, isJump stays false and the move starts directly.
            isJump = (bool)e.Param["jump"];
        }
        heroCtrl = roleCtrl as HeroController;

        if (isJump)
        {
            heroCtrl.setBaseAnimation("shengli", 1f);
            GameEvent moveEvent = LuaUtil.createGameEvent("Game.JumpTiming");
            moveEvent.Param.Add("delay", 0.85f);
            EventManager.Instance.pushEventAndExcute(moveEvent, roleObject);
        }
        else {
            startMove();
        }
    }


    private void startMove() {
		if(isRun){
            GameEvent moveEvent = LuaUtil.createGameEvent ("Game.RunTo");
            LuaUtil.setGameEventParam(moveEvent, "roleCtrl", roleCtrl);
            LuaUtil.setGameEventParam(moveEvent, "targetPos", pos);
            EventManager.Instance.pushEventAndExcute(moveEvent, roleObject);
            heroCtrl.playRunSmoke(); 
		}else{
            GameEvent moveEvent = LuaUtil.createGameEvent ("Game.MoveTo");
            LuaUtil.setGameEventParam(moveEvent, "roleCtrl", roleCtrl);
            LuaUtil.setGameEventParam(moveEvent, "targetPos", pos);
            EventManager.Instance.pushEventAndExcute(moveEvent, roleObject);

		}
        hasMove = true;
    }

    void Update() {
        if (Finished || isPaused) {
            return;
        }
		if(hasMove){
			if(isRun){
	            if (runAction.Finished) {
					heroCtrl.disAppearFinish();
	                // DestroyImmediate removes the hero object on the spot, so finish runs after
	                // it is gone.
	                Object.DestroyImmediate(roleObject);
	                this.finish();
	            }
				
			}else{
	            if (moveAction.Finished) {
					heroCtrl.disAppearFinish();
	                Object.DestroyImmediate(roleObject);
	                this.finish();
	            }
			}
		}
        // Evaluated every frame until hasMove is set, so jumpAction must be assigned even when no
        // jump was requested.
        if (jumpAction.Finished && !hasMove) {
            startMove();
        }

    }
}
