/*
 * Shows a confirmation dialog with the localized "function not open" text; both buttons just close
 * it and finish the action.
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
public class FounctionNotOpenAction: ConfirmAction {
	private JsonData str;
	public FounctionNotOpenAction() {
	}

	public override void execute(IEvent e)
	{
		base.execute(e);
		object temp = null;
		// The "string" config entry is read with TryGetValue, so a missing entry leaves str unset.
		if (FennoDexApplication.Instance.Config.TryGetValue("string", out temp)){
			str = (JsonData)temp;
		}
		show(JsonUtil.getString("ui.confirm.name.founctionNotOpen"));
	}
	
	//选择确认
	protected override void onConfirm() {
		// Confirm and cancel behave the same, because the dialog only informs the player.
		this.hide(false);
		finish ();
	}
	
	//选择取消
	protected override void onCancel() {
		this.hide(false);
		finish ();
	}
}
