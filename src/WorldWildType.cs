/// <summary>
/// Where the combat-levels screen was opened from: a level of the world map or an encounter in the
/// wild adventure. It travels as the screen's "param" and picks what the screen shows.
/// </summary>
public enum WorldWildType
{
	BT_PVE_WORLD = 1,
	BT_PVE_Wild = 2
}
