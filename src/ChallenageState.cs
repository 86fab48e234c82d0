/// <summary>
/// Values of DDungeon.ChallenageState, the challenge progress of a dungeon layer, which callers
/// compare with the Thrift int directly.
/// </summary>
public static class ChallenageState
{
	/// <summary>
	/// The layer's challenge is not open yet (the Thrift default); the challenge button is
	/// hidden and the dungeon info panel does not step onto the layer.
	/// </summary>
	public const int UNOPEN = 0;
}
