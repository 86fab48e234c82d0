/*
 * Releases the heroes queued in the dungeon's emitTable one per tick, inserting each into the
 * dungeon and pushing Game.EmitHero to schedule the next.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Util;

public class EmitHeroAction : TimingAction{
	
	public GameObject root;
	private DungeonController dungeonCtrl;
	private HeroController heroCtrl;
	
	public override void execute (IEvent e)
	{
		base.execute (e);
		dungeonCtrl = root.GetComponent<DungeonController>();
	}

	protected override void handleInvoke ()
	{
		Dictionary<int,HeroController> table = dungeonCtrl.emitTable;

		if(table.Count != 0)
		{
			// Takes the entry keyed by Count, so keys must run from 1 to N: three queued heroes
			// leave as 3, 2, 1.
			heroCtrl = table[table.Count];
			table.Remove(table.Count);
			dungeonCtrl.insertRole(heroCtrl);
		
			GameEvent ge = LuaUtil.createGameEvent("Game.EmitHero");
			ge.Param.Add("delay","0.3");
			EventManager.Instance.pushEvent(ge,dungeonCtrl.gameObject);
		}
		
		base.handleInvoke ();
	}
}
