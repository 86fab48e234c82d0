/*
 * Parses tab-separated rows into IGuildBattleStrongPoint items keyed by Id. The header on the
 * fourth line decides which column fills Type, NpcGuardian and AwardList. NpcGuardian, like Id, is
 * stored as the raw cell text without conversion.
 */
namespace com.model.bean.game.spec
{

	using System;
	using System.Collections.Generic;
	using System.IO;

	public class IGuildBattleStrongPointReader
	{
		private static readonly char[] m_splitChars = { '\t' };
		
		public static Dictionary<string, object> Reader(StreamReader sr)
		{
			Dictionary<string, object> source = new Dictionary<string, object>();
			// The first three lines are read only to move the stream past them; their contents
			// never reach the result.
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
				strArray[i] = strArray[i].Substring(0, 1).ToUpperInvariant() + strArray[i].Substring(1);
			}
			string str5 = sr.ReadLine();
			while (!string.IsNullOrEmpty(str5)) 
			{
				string[] strArray2 = str5.Split(m_splitChars);
				IGuildBattleStrongPoint item = new IGuildBattleStrongPoint();
				for (int i = 0; i < strArray.Length; i++)
				{
					switch (strArray[i])
					{
					case "Id":
						item.Id = strArray2[i];
						break;
					case "Type":
						item.Type = ConvertType.ToInt(strArray2[i]);
						break;
					case "NpcGuardian":
						item.NpcGuardian = strArray2[i];
						break;
					case "AwardList":
						item.AwardList = ConvertType.ToArrayString(strArray2[i]);
						break;
					}
				}
				// A row with the same Id as an earlier one overwrites it, so the last such row
				// wins.
				source[item.Id] = item;
				str5 = sr.ReadLine();
			}
			return source;
		}
	}
}
