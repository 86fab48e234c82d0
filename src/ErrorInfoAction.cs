/*
 * Shows the player-info error prompt on the login screen; confirming opens registration, and
 * either answer pops one UI layer and ends the action.
 */
using UnityEngine;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Action;

public class ErrorInfoAction : ConfirmAction {
	
	private LoginController ctrl;
	
	public override void execute (IEvent e)
	{
		base.execute (e);
		// ctrl comes from the event's "loginCtrl" entry and is used only on confirm.
		ctrl = e.Param["loginCtrl"] as LoginController;
		LitJson.JsonData strData = null;
		object temp = null;
		if(FennoDexApplication.Instance.Config.TryGetValue("string",out temp))
		{
			strData = (LitJson.JsonData)temp;
			show(JsonUtil.getString("ui.playerInfo.error"));
		}
		// Without strings loaded, the key itself is shown.
		else
			show("ui.playerInfo.error");
	}
	
	protected override void onConfirm ()
	{
		ctrl.showRegister();
		UIManager.Instance.popUI(1,false);
		finish ();
	}
	
	protected override void onCancel ()
	{
		UIManager.Instance.popUI(1,false);
		finish ();
	}
}
