/*
 * Shows a confirmation dialog: the matching-field message for a "Game.Field" event and the
 * challenge-count message for any other event. Confirm and cancel both pop one UI and finish the
 * action.
 */
using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using System;
using UnityEngine;

public class MatchingFieldAction : ConfirmAction
{
    public override void execute(IEvent e)
    {
        base.execute(e);
        LitJson.JsonData str = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
        if (e.Name.Equals("Game.Field"))
        {

            show(JsonUtil.getString("ui.matching.field"));
        }
        else
        {
            show(JsonUtil.getString("ui.challent.num"));
        }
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
