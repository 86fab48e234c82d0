/// <summary>
/// Values of a level spec's Type (ILevel.Type). A NORMAL level is a small level of the map, shown
/// without a boss monster; the other types are boss levels.
/// </summary>
public static class LevelType
{
	public const int NORMAL = 0;
}
