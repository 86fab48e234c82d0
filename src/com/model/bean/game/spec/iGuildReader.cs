/*
 * Builds the IGuild settings table keyed by Id from a tab-separated stream. Three leading lines
 * are skipped, the fourth supplies the column names, and each later line up to the first empty one
 * becomes an IGuild whose fields are filled by matching those names. Numeric columns go through
 * ConvertType's int, float and array converters. StartGuildBattleTime, EndGuildBattleTime and
 * TaskTimeStart are kept as raw cell text.
 */
namespace com.model.bean.game.spec
{

	using System;
	using System.Collections.Generic;
	using System.IO;

	public class IGuildReader
	{
		private static readonly char[] m_splitChars = { '\t' };
		
		public static Dictionary<string, object> Reader(StreamReader sr)
		{
			Dictionary<string, object> source = new Dictionary<string, object>();
			string str = sr.ReadLine();
			string str2 = sr.ReadLine();
			string str3 = sr.ReadLine();
			string str4 = sr.ReadLine();
			string[] strArray = str4.Split(m_splitChars);
			for (int i = 0; i < strArray.Length; i++)
			{
				if (string.IsNullOrEmpty(strArray[i]))
				{
					continue;
				}
				// A header "maxLv" becomes "MaxLv". Only the first character changes, so "maxlv"
				// would become "Maxlv" and match nothing.
				strArray[i] = strArray[i].Substring(0, 1).ToUpperInvariant() + strArray[i].Substring(1);
			}
			string str5 = sr.ReadLine();
			while (!string.IsNullOrEmpty(str5)) 
			{
				string[] strArray2 = str5.Split(m_splitChars);
				IGuild item = new IGuild();
				// Each header position is visited for every row. A name that matches no case below
				// leaves its column untouched, and strArray2 is not indexed for it.
				for (int i = 0; i < strArray.Length; i++)
				{
					switch (strArray[i])
					{
					case "Id":
						item.Id = strArray2[i];
						break;
					case "BaseRes":
						item.BaseRes = ConvertType.ToInt(strArray2[i]);
						break;
					case "ContinueRes":
						item.ContinueRes = ConvertType.ToArrayInt(strArray2[i]);
						break;
					case "People":
						item.People = ConvertType.ToInt(strArray2[i]);
						break;
					case "MaxLv":
						item.MaxLv = ConvertType.ToInt(strArray2[i]);
						break;
					case "Diamond":
						item.Diamond = ConvertType.ToInt(strArray2[i]);
						break;
					case "NameLength":
						item.NameLength = ConvertType.ToInt(strArray2[i]);
						break;
					case "AnnouncementLength":
						item.AnnouncementLength = ConvertType.ToInt(strArray2[i]);
						break;
					case "DeclarationLength":
						item.DeclarationLength = ConvertType.ToInt(strArray2[i]);
						break;
					case "GuardianDiamond":
						item.GuardianDiamond = ConvertType.ToArrayInt(strArray2[i]);
						break;
					// The case label must match the header text exactly, spelling included, or
					// this column is never loaded.
					case "GuildTechnologhUpTimes":
						item.GuildTechnologhUpTimes = ConvertType.ToInt(strArray2[i]);
						break;
					case "MaxApplyNum":
						item.MaxApplyNum = ConvertType.ToInt(strArray2[i]);
						break;
					case "SignInRankUp":
						item.SignInRankUp = ConvertType.ToArrayFloat(strArray2[i]);
						break;
					case "PositionNum":
						item.PositionNum = ConvertType.ToArrayInt(strArray2[i]);
						break;
					case "DiamondShopLimit":
						item.DiamondShopLimit = ConvertType.ToInt(strArray2[i]);
						break;
					case "LogLimit":
						item.LogLimit = ConvertType.ToInt(strArray2[i]);
						break;
					case "OpenLvLimit":
						item.OpenLvLimit = ConvertType.ToInt(strArray2[i]);
						break;
					// Stored as the cell text with no conversion, so this method accepts any text
					// in the three time columns.
					case "StartGuildBattleTime":
						item.StartGuildBattleTime = strArray2[i];
						break;
					case "EndGuildBattleTime":
						item.EndGuildBattleTime = strArray2[i];
						break;
					case "OpenDay":
						item.OpenDay = ConvertType.ToArrayInt(strArray2[i]);
						break;
					case "GuildBattleDiamond":
						item.GuildBattleDiamond = ConvertType.ToArrayInt(strArray2[i]);
						break;
					case "FightArr":
						item.FightArr = ConvertType.ToArrayFloat(strArray2[i]);
						break;
					case "GuildBattleOpenLv":
						item.GuildBattleOpenLv = ConvertType.ToInt(strArray2[i]);
						break;
					case "TaskTimeStart":
						item.TaskTimeStart = strArray2[i];
						break;
					case "TaskTime":
						item.TaskTime = ConvertType.ToFloat(strArray2[i]);
						break;
					}
				}
				// A repeated Id replaces the earlier IGuild entry rather than raising an error.
				source[item.Id] = item;
				str5 = sr.ReadLine();
			}
			return source;
		}
	}
}
