/// <summary>
/// How the awards of a dungeon box were obtained; given as the type to LuaUtil.collectAward,
/// which shows any type but 1 in the award pop-up that puts the first award on its own.
/// </summary>
public enum ObtainDungeonBoxType
{
	/// <summary>A dungeon box opened with coins or diamonds.</summary>
	ODBT_DUNGEON_BOX_OPEN = 2
}
