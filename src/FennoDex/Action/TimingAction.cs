/// <summary>
/// Timing action. 用于处理触发的延迟时间
/// </summary>
using System;
using FennoDex.Event;
using UnityEngine;

namespace FennoDex.Action {
    public class TimingAction : AbstractAction {
        private float delay;
        private float time;
        private float myTimer;
        private bool isPause;

        public override void execute(IEvent e) {
            if (e.Param.ContainsKey("delay")) {
                // Parsed with the invariant culture, so "0.3" reads alike everywhere. Without
                // "delay", the previous value is kept, and it starts at 0.
                delay = Convert.ToSingle(e.Param["delay"], System.Globalization.CultureInfo.InvariantCulture);
            }
            base.execute(e);
        }

        protected virtual void handleInvoke() {
            finish();
        }

        protected void FixedUpdate() {
            if (Finished) { 
                return;
            }

            // Paused fixed steps don't count, and neither does the first step after resuming.
            if (Time.timeScale == 0) {
                isPause = true;
            } else if(isPause) {
                isPause = false;
            } else {
                // Inside FixedUpdate, Time.deltaTime is the fixed step. At 0.02 s, a delay of 1
                // finishes after about 50 steps.
                myTimer += Time.deltaTime;
            }

            if (myTimer >= delay) {
                // The timer is cleared before the callback, so a repeat action starts counting
                // from zero.
                myTimer = 0;
                handleInvoke();   
            }
        }
    }
}
