/*
 * Shows a confirmation dialog for summoning one hero. Confirming resets the summon delegate's
 * isReset flag and asks it to carry out the summon; cancelling only closes the dialog.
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

public class SummonOneHeroConfirmAction : ConfirmAction
{	
	private SummonHeroDelegate summonHeroDelegate;

	public override void execute (IEvent e)
	{
		base.execute(e);

		// The delegate is optional in the parameters, but onConfirm uses it, so callers relying on
		// the summon must pass it.
		if(e.Param.ContainsKey("delegate"))
		{
			summonHeroDelegate = e.Param["delegate"] as SummonHeroDelegate;
		}
		
		
		JsonData errorJson = FennoDexApplication.Instance.Config["string"] as JsonData;
		show(JsonUtil.getString("ui.confirm.name.summonOneHero"));
	}
	
	protected override void onConfirm ()
	{
		// isReset is cleared before confirmSummon runs, so the summon sees it as false.
		summonHeroDelegate.isReset = false;
		summonHeroDelegate.confirmSummon();

		hide(false);
		finish();
	}
	
	protected override void onCancel ()
	{
		hide(false);
		finish();
	}
}
