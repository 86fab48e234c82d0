/// <summary>
/// A hero's job as the tables store it in IHero.Job and ISkill.Job (1 melee, 2 magic, 3 ranged,
/// 4 trick, 5 support). Melee attackers take the melee attack positions around a monster.
/// </summary>
public enum EnumJob
{
	Melee = 1,
}
