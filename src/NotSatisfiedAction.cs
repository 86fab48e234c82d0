/*
 * Confirmation dialog that shows the "not satisfied" task message for Game.NotSatisfied events;
 * either button pops one UI level and finishes the action.
 */
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Resource;
using UnityEngine;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;
using System;
using FennoDex.Application;
using LitJson;
public class NotSatisfiedAction: ConfirmAction {

	public NotSatisfiedAction() {
	}

	public override void execute(IEvent e)
	{
		base.execute(e);
		JsonData str = FennoDexApplication.Instance.Config["string"] as JsonData;
		// Other event names show nothing, although the dialog base has already run.
		if (e.Name.Equals("Game.NotSatisfied")) {
			show(JsonUtil.getString ("ui.task.Not.Satisfied"));
		}
	}

	protected override void onConfirm() {
		// Confirm and cancel both pop one UI level, since the dialog only informs.
		UIManager.Instance.popUI (1, false);
		finish ();
	}

	protected override void onCancel() {
		UIManager.Instance.popUI (1, false);
		finish ();
	}
}
