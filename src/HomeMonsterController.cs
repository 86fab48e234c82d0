using UnityEngine;
using com.model.thrift.game;

/// <summary>
/// A monster standing in a dungeon layer under the home scene; its DungeonController keeps it in
/// monsterTable by slot and gives it its table row. Over the monster the layer fights next, a
/// bubble tells while no hero is in the layer's team.
/// </summary>
public class HomeMonsterController : MonsterController
{
	/// <summary>
	/// The bubble over the monster's head; SetTopBubble shows or hides it.
	/// </summary>
	public GameObject topBubble;

	/// <summary>The data of the dungeon layer the monster stands in.</summary>
	public DDungeon dungeonData { get; set; }

	/// <summary>
	/// Shows the top bubble when the monster is the one its layer fights (slot MonsterIdx + 1,
	/// the monster's name) and the layer has no hero in its team; hides it otherwise. Callers
	/// give dungeonData first.
	/// </summary>
	public void SetTopBubble()
	{
		if (topBubble == null)
		{
			return;
		}
		bool show = dungeonData != null
			&& name == (dungeonData.MonsterIdx + 1).ToString()
			&& (dungeonData.Heros == null || dungeonData.Heros.Count == 0);
		topBubble.SetActive(show);
	}
}
