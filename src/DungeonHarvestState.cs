/// <summary>
/// Values of DPlayerProfile.HarvestState: whether a friend's dungeon boxes have already been
/// harvested, which stops another harvest at that friend's home.
/// </summary>
public enum DungeonHarvestState
{
	/// <summary>The harvest has been made.</summary>
	DHS_COLLECTED = 1
}
