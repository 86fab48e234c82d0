/*
 * Informs the player that the hero bag is full through a confirmation dialog; confirm and cancel
 * both hide the dialog and finish the action.
 */
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Resource;
using UnityEngine;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using LitJson;

public class HeroBagFullConfirmAction: ConfirmAction {
	public HeroBagFullConfirmAction() {
	}

	public override void execute(IEvent e)
	{
		base.execute(e);

		JsonData str = FennoDexApplication.Instance.Config["string"] as JsonData;
		show(JsonUtil.getString("ui.confirm.name.HeroBagFull"));
	}
	
	//选择确认
	protected override void onConfirm() {
		// Both buttons close the dialog, since there is no choice to act on.
		this.hide(false);
		finish ();
	}
	
	//选择取消
	protected override void onCancel() {
		this.hide(false);
		finish ();
	}
}
