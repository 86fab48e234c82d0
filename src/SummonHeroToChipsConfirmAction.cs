/*
 * Shows a confirmation dialog for turning a hero into chips. Confirm and cancel both only hide the
 * dialog and finish, so the choice has no effect here.
 */
using LitJson;
using com.model.thrift.global;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Resource;
using FennoDex.Cache;
using FennoDex.Application;
using FennoDex.Util;
using UnityEngine;

public class SummonHeroToChipsConfirmAction : ConfirmAction 
{	

	public override void execute (IEvent e)
	{
		base.execute(e);
		JsonData errorJson = FennoDexApplication.Instance.Config["string"] as JsonData;
		show(JsonUtil.getString("ui.confirm.name.HeroToChips"));
	}
	
	protected override void onConfirm ()
	{
		hide(false);
		finish();
	}
	
	protected override void onCancel ()
	{
		hide(false);
		finish();
	}
}
