/*
 * Walks a role back and forth between two points with random pauses. Each time moveAction is
 * finished, Update picks an idle time of 0 to 5 seconds and counts it down. Then move sends a
 * Game.MoveTo toward the other endpoint, with x shifted by a random offset within plus or minus
 * the rand parameter.
 */
using UnityEngine;
using System;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Util;

/*随机位置移动--重复移动--无AI*/
public class MoveRepeatAction : FrameAction {
    private System.Object roleCtrl;
    private Vector3 pos1;
    private Vector3 pos2;
    private float timer = 0;
    private float duration = 0;
    public AbstractAction moveAction;
    public GameObject roleObject;
    /// <summary>
    /// True means the next move goes to pos2; move flips it on each call.
    /// </summary>
    bool forward = true;
    private float rand = 0;
    private float cha=0;
    public override void execute(IEvent e) {
        roleCtrl = e.Param["roleCtrl"];
        pos1 = (Vector3)e.Param["pos1"];
        pos2 = (Vector3)e.Param["pos2"];
        if (e.Param.ContainsKey("rand")) {
            cha = (float)e.Param["rand"];
        }
        base.execute(e);
    
    }

    public void move() {
        randd();
        if (forward) {
            GameEvent moveEvent = LuaUtil.createGameEvent ("Game.MoveTo");
            LuaUtil.setGameEventParam(moveEvent, "roleCtrl", roleCtrl);
            LuaUtil.setGameEventParam(moveEvent, "targetPos", pos2 + new Vector3(rand, 0, 0));
            EventManager.Instance.pushEvent(moveEvent, roleObject);
            forward = false;
        } else {
            GameEvent moveEvent = LuaUtil.createGameEvent ("Game.MoveTo");
            LuaUtil.setGameEventParam(moveEvent, "roleCtrl", roleCtrl);
            LuaUtil.setGameEventParam(moveEvent, "targetPos", pos1 + new Vector3(rand, 0, 0));
            EventManager.Instance.pushEvent(moveEvent, roleObject);
            forward = true;
        }
    }

    public void setIdleDuration(float d) {
        this.duration = d;
    }

    /// <summary>
    /// Draws an offset between -cha and cha whatever the sign of cha; with cha 2 or -2 the range is
    /// -2 to 2. When cha is zero, rand stays 0.
    /// </summary>
    private void randd() {
        if (cha != 0) {
            if (cha > 0)
                rand = UnityEngine.Random.Range(-cha, cha);
            else {
                rand = UnityEngine.Random.Range(cha, -cha);
            }
        }
    }

    void Update() {
        if (Finished || isPaused) {
            return;
        }

        if (moveAction.Finished) {
            // A duration of 0 means no pause has been chosen yet. A draw of exactly 0 leaves it at
            // 0, so a new pause is drawn next frame.
            if (duration == 0) {
                float rate = UnityEngine.Random.Range(0.0f, 1.0f);
                float d = rate * 5;
                setIdleDuration(d);
            } else {
                timer += Time.deltaTime;
                if (timer >= duration) {
                    move();
                    timer = 0;
                    duration = 0;
                }
            }

        }
    }
}
