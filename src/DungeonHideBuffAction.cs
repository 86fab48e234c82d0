/*
 * When its timer fires, hides the buff on the dungeon controller passed as "ctrl", then runs the
 * base timing step.
 */
using UnityEngine;
using FennoDex.Action;
using FennoDex.Event;

public class DungeonHideBuffAction :TimingAction {
	
	private DungeonController dunCtrl;
	
	public override void execute (IEvent e)
	{
		base.execute (e);
		dunCtrl = e.Param["ctrl"] as DungeonController;
	}
	
	protected override void handleInvoke ()
	{
		dunCtrl.hideBuff();
		
		base.handleInvoke ();
	}
}
