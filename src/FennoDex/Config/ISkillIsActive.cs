namespace FennoDex.Config
{
	/// <summary>
	/// The kind of skill, as the skill table stores it in ISkill.IsActive: 1 is a hero's active
	/// skill (levelled by DHero.ActiveSkillLv), 2 an active awaken skill (levelled by the entry of
	/// DHero.AwakenSkillOpenLv at its place in IHero.CycleSkill).
	/// </summary>
	public enum ISkillIsActive
	{
		ACTIVE = 1,
		AWAKEN = 2,
	}
}
