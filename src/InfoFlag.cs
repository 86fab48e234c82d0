/// <summary>
/// Guild technology slots passed to LuaUtil.Gain: each is an index into DGuild.SkillLvList and
/// into the technology row's TechnologyList. Slot 7 raises the guild coins and slot 8 the
/// contribution a guardian cultivation gives.
/// </summary>
public static class InfoFlag
{
	public const int FLG_I_CUL_IEXTRA_RES = 7;
	public const int FLG_I_CUL_IEXTRA_GUILD_EFFECT = 8;
}
