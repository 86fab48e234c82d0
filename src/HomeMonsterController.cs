/// <summary>
/// A monster standing in a dungeon layer under the home scene; its DungeonController keeps it in
/// monsterTable by slot and gives it its table row.
/// </summary>
public class HomeMonsterController : MonsterController
{
}
