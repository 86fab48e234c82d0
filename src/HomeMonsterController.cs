using com.model.thrift.game;

/// <summary>
/// A monster standing in a dungeon layer under the home scene; its DungeonController keeps it in
/// monsterTable by slot and gives it its table row.
/// </summary>
public class HomeMonsterController : MonsterController
{
	/// <summary>The data of the dungeon layer the monster stands in.</summary>
	public DDungeon dungeonData { get; set; }
}
