/// <summary>
/// 抽象动作，所有动作都继承此类。对于触发类型的Action，在execute函数中，判断需要符合当前场景。比如本地Notification，Boss来了，必须当前像素
/// 为游戏场景才会触发。对于菜单申请操作，Boss登场特效，也需要判断。
/// </summary>
using System;
using FennoDex.Lua;
using FennoDex.Event;

namespace FennoDex.Action {
    /// <summary>
    /// Base for actions keyed by fireKey: beforeExecute lets an action run only while fired is
    /// false, and execute sets fired. finish notifies the processor and runs resultAction with a
    /// null event. For AT_REPEAT, finish then clears both flags.
    /// </summary>
    public abstract class AbstractAction : LuaWrapper, IAction {
        public ActionType actionType;
        // 触发key
        public string fireKey;
        // 触发后，最终执行的动作
        public AbstractAction resultAction;

        public ActionProcessor processor { get; set; }

        // 子Action是否已经不可用，每次execute之前需检查。
        public bool Finished
        {
            get
            {
                return !fired;
            }
        }
        // 表示当前Action是否已经执行了
        protected bool fired;

        // 表示当前Action是否已经执行完成
        protected bool finished;



        /// <summary>
        /// 任何Action执行之前，需要确认其是否已经无效
        /// </summary>
        /// <returns></returns>
        public bool beforeExecute() {
            // An action runs only if it has not fired yet. After execute sets fired, the processor
            // skips it until finish (for AT_REPEAT) or reset clears the flag.
            if (!fired) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Overrides must call base.execute so that fired gets set; otherwise beforeExecute keeps
        /// returning true.
        /// </summary>
        public virtual void execute(IEvent e) {
            fired = true;
        }

        /// <summary>
        /// 当子类Action结束时，必须调用finish函数确认父亲节点
        /// </summary>
        public void finish() {
            finished = true;
            // processor is set by ActionProcessor.executeEvent just before execute, so an action
            // started another way, such as a resultAction, may have none.
            if (processor != null) {
                processor.onActionFinished(fireKey);
            }
            if (resultAction != null) {
                resultAction.execute(null);
            }

            // Clearing fired after the result action runs lets a repeating action match the next
            // event with the same fireKey.
            if (actionType == ActionType.AT_REPEAT) {
                finished = false;
                fired = false;
            }
        }

        public void reset() {
            finished = false;
            fired = false;
            // Also cancels any pending Invoke calls on this component.
            CancelInvoke();
        }

        public virtual void pause() {

        }

        public virtual void resume() {

        }
    }
}
