/// <summary>
/// How a hit was dealt: a plain attack, or a skill (which some buffs treat differently).
/// </summary>
public enum AttackType
{
	NORMAL_ATTACK,
	SKILL_ATTACK
}
