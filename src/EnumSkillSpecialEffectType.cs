/// <summary>
/// The kind of value a skill changes, as the skill table stores it in ISkill.AffectType. A skill of
/// type MpAdd changes the target's mana; the other types change its health.
/// </summary>
public enum EnumSkillSpecialEffectType
{
	SkillSpecialEffectType_MpAdd = 2,
}
