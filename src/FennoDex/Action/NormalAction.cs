/// <summary>
/// 静态动作，无条件，无延迟的执行某个动作。如：点击按钮之后執行一個菜单，播放一段动画。
/// </summary>
using System;
using FennoDex.Event;

namespace FennoDex.Action {
    /// <summary>
    /// Adds nothing to AbstractAction: it fires and stays fired until finish or reset.
    /// </summary>
    public class NormalAction : AbstractAction {
        public NormalAction() {

        }
    }
}
