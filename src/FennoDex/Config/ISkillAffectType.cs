namespace FennoDex.Config
{
	/// <summary>
	/// The kind of value a skill changes, as the skill table stores it in ISkill.AffectType. An MP
	/// skill changes the target's mana; the other types change its health.
	/// </summary>
	public enum ISkillAffectType
	{
		MP = 2,
	}
}
