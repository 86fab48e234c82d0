/// <summary>
/// 1-based bits of DGuildMember.RedFlag read with LuaUtil.getFlag; a bit is 1 once the member has
/// used up that action for the day. Prop, gem and gold cultivation share one bit, diamond
/// cultivation has its own.
/// </summary>
public static class FiledFlag
{
	public const int CI_BIT_CULTIVATE = 4;
	public const int DC_BIT_CULTIVATE = 5;
}
