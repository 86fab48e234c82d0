/*
 * Keeps a parameterless callback taken from the event's callBack parameter and, when the timer
 * fires, calls it at most once and clears it before running the base timing step.
 */
using FennoDex.Action;
using FennoDex.Event;

public class TimingCallBackAction : TimingAction {
    private CallBack callBack;

    public delegate void CallBack();

    public override void execute(IEvent e) {
        base.execute(e);

        if (e.Param.ContainsKey("callBack")) {
            callBack = e.Param["callBack"] as CallBack;
        }
    }

    protected override void handleInvoke() {
        if (callBack != null) {
            callBack();
            callBack = null;
        }

        base.handleInvoke();
    }
}
