namespace com.model.bean.game.spec
{
/// <summary>
/// Guild constants: creation cost, member and length limits, unlock levels, and guild war timing.
/// </summary>
public class IGuild
{
	public IGuild()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Guildcreation.
	/// </summary>
	public int BaseRes
	{
		get;
		set;
	}

	/// <summary>
	/// Minimumnumberofconsecutivedays.
	/// </summary>
	public int[] ContinueRes
	{
		get;
		set;
	}

	/// <summary>
	/// Initialnumberofmembers.
	/// </summary>
	public int People
	{
		get;
		set;
	}

	/// <summary>
	/// Examinationcentertop.
	/// </summary>
	public int MaxLv
	{
		get;
		set;
	}

	/// <summary>
	/// ChangingtheguildnameorStatementdiamond.
	/// </summary>
	public int Diamond
	{
		get;
		set;
	}

	/// <summary>
	/// Guildnamelengthlimit.
	/// </summary>
	public int NameLength
	{
		get;
		set;
	}

	/// <summary>
	/// lengthlimit.
	/// </summary>
	public int AnnouncementLength
	{
		get;
		set;
	}

	/// <summary>
	/// Statementlengthlimit.
	/// </summary>
	public int DeclarationLength
	{
		get;
		set;
	}

	/// <summary>
	/// The first guardianunlockdiamond.
	/// </summary>
	public int[] GuardianDiamond
	{
		get;
		set;
	}

	/// <summary>
	/// Guildtechnologydailyupgradetimeslimit.
	/// </summary>
	public int GuildTechnologhUpTimes
	{
		get;
		set;
	}

	/// <summary>
	/// GuildApplyUpper limit of the number of records.
	/// </summary>
	public int MaxApplyNum
	{
		get;
		set;
	}

	/// <summary>
	/// Guildsign-inforitemsuptorankwithagrowthincrement.
	/// </summary>
	public float[] SignInRankUp
	{
		get;
		set;
	}

	/// <summary>
	/// GuildPositionnumberofdefaults.
	/// </summary>
	public int[] PositionNum
	{
		get;
		set;
	}

	/// <summary>
	/// Guildstoredaylimitofpurchase.
	/// </summary>
	public int DiamondShopLimit
	{
		get;
		set;
	}

	/// <summary>
	/// Guildthemaximumnumberoflog dataisstoredinanarray.
	/// </summary>
	public int LogLimit
	{
		get;
		set;
	}

	/// <summary>
	/// Unlockedthehomelevellimit.
	/// </summary>
	public int OpenLvLimit
	{
		get;
		set;
	}

	/// <summary>
	/// Guildwarstarttimetodefineda00000000(6digit).
	/// </summary>
	public string StartGuildBattleTime
	{
		get;
		set;
	}

	/// <summary>
	/// Guildwarendtimeisdefinedas23heure59minute59seconde(6dgit).
	/// </summary>
	public string EndGuildBattleTime
	{
		get;
		set;
	}

	/// <summary>
	/// Guildwars 1week later.
	/// </summary>
	public int[] OpenDay
	{
		get;
		set;
	}

	/// <summary>
	/// Guildandbigcoupsspecifications.
	/// </summary>
	public int[] GuildBattleDiamond
	{
		get;
		set;
	}

	/// <summary>
	/// Configurationitems0to9.
	/// </summary>
	public float[] FightArr
	{
		get;
		set;
	}

	/// <summary>
	/// Guildandbigcouppowerconfigurationissue.
	/// </summary>
	public int GuildBattleOpenLv
	{
		get;
		set;
	}

	/// <summary>
	/// Guildandbigcouprewardsinagreddailytimetodefineda00000000(6dgit).
	/// </summary>
	public string TaskTimeStart
	{
		get;
		set;
	}
	
	/// <summary>
	/// unit:second.
	/// </summary>
	public float TaskTime
	{
		get;
		set;
	}
}
}
