/*
 * When its timer fires, marks the hero passed in the event as no longer in a dungeon buff, then
 * runs the base timing step.
 */
using UnityEngine;
using FennoDex.Action;
using FennoDex.Event;

public class DungeonBuffFinishAction : TimingAction {
	
	private HomeHeroController heroCtrl;
	
	public override void execute (IEvent e)
	{
		base.execute (e);
		heroCtrl = e.Param["heroCtrl"] as HomeHeroController;
	}
	
	protected override void handleInvoke ()
	{
		heroCtrl.isInDungeonBuff = false;
		
		base.handleInvoke ();
	}
}
