/*
 * Shows a confirmation dialog with the text under "ui.building.carriage.error". Confirm and cancel
 * both pop one UI and finish the action.
 */
using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;

public class OpenKingSceneError : ConfirmAction
{
    public override void execute(IEvent e)
    {
        base.execute(e);
        LitJson.JsonData str = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
        show(JsonUtil.getString("ui.building.carriage.error"));
    }

    protected override void onConfirm()
    {
        UIManager.Instance.popUI(1, false);
        finish();
    }

    protected override void onCancel()
    {
        UIManager.Instance.popUI(1, false);
        finish();
    }
}
