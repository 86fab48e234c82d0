/// <summary>
/// Frame action. 用于处理触发的帧时间点
/// </summary>
using System;
using FennoDex.Event;

namespace FennoDex.Action {
    /// <summary>
    /// Only tracks a pause flag that pause sets and resume clears; subclasses read isPaused.
    /// </summary>
    public class FrameAction : AbstractAction {
        protected bool isPaused;

        public override void pause() {
            isPaused = true;
        }

        public override void resume() {
            isPaused = false;
        }
    }
}
