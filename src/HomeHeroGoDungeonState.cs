using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using com.model.thrift.game;

/// <summary>
/// A hero sent to help in a dungeon runs over the dungeon layer it helps in (its data's
/// DungeonId in the cached "DungeonList"), keeping its own height; a hero with no such dungeon
/// stays where it is. HomeHeroActionListener sees the run end while this state is current and
/// puts a copy of the hero into the layer's fight (or only destroys the hero without a dungeon).
/// </summary>
public class HomeHeroGoDungeonState : HeroRunState
{
	public HomeHeroGoDungeonState()
	{
		name = "GO_DUNGEON";
	}

	public override void onEnter()
	{
		param["position"] = getDungeonPosition();
		base.onEnter();
		fsm.ctrl.playRunSmoke();
	}

	/// <summary>
	/// Over the heroes' place (roleRoot) of the dungeon layer the hero helps in, at the hero's
	/// height; the hero's own place when it helps in none.
	/// </summary>
	private Vector3 getDungeonPosition()
	{
		HomeHeroController hero = fsm.ctrl as HomeHeroController;
		Vector3 position = hero.transform.position;
		HomeController home = hero.ctrlRoot as HomeController;
		List<DDungeon> dungeons = FennoDexApplication.Instance.Variables["DungeonList"] as List<DDungeon>;
		if (home == null || dungeons == null || string.IsNullOrEmpty(hero.data.DungeonId))
		{
			return position;
		}
		foreach (DDungeon dungeon in dungeons)
		{
			DungeonController dungeonCtrl;
			if (dungeon.Id_I == hero.data.DungeonId && home.underTable.TryGetValue(dungeon.Layer, out dungeonCtrl))
			{
				Transform place = dungeonCtrl.roleRoot != null ? dungeonCtrl.roleRoot : dungeonCtrl.transform;
				position.x = place.position.x;
				break;
			}
		}
		return position;
	}
}
