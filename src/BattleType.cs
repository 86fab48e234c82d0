/// <summary>
/// The kind of battle a BattleController runs: PvE against the world, wild, sky, king, guardian,
/// guild-battle NPCs and guardians, and the newbie battle; PvP in the arena, the kingdom season and
/// the guild battle.
/// </summary>
public enum BattleType
{
	BT_PVE_WORLD,
	BT_PVE_WILD,
	BT_PVE_SKY,
	BT_PVE_KING,
	BT_PVE_GUARDIAN,
	BT_PVE_NEWB,
	BT_PVE_GUILDBATTLE_NPC,
	BT_PVE_GUILDBATTLE_GUARDIAN,
	BT_PVP_ARENA,
	BT_PVP_KINGDOM_SEASON,
	BT_PVP_GUILDBATTLE_HERO,
	BT_PVP_GUILDBATTLE_DEFENSE
}
