/*
 * Turns a tab-separated table into IGuildBattleAward items keyed by Id. Header-named columns are
 * mapped to Id, Type and AwardList, and rows are read until an empty line or the end of the
 * stream.
 */
namespace com.model.bean.game.spec
{

	using System;
	using System.Collections.Generic;
	using System.IO;

	public class IGuildBattleAwardReader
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
				strArray[i] = strArray[i].Substring(0, 1).ToUpperInvariant() + strArray[i].Substring(1);
			}
			string str5 = sr.ReadLine();
			while (!string.IsNullOrEmpty(str5)) 
			{
				string[] strArray2 = str5.Split(m_splitChars);
				IGuildBattleAward item = new IGuildBattleAward();
				for (int i = 0; i < strArray.Length; i++)
				{
					// Matching is exact and case-sensitive apart from the uppercased first letter:
					// a header "awardlist" becomes "Awardlist", matches no case and sets no field.
					switch (strArray[i])
					{
					case "Id":
						item.Id = strArray2[i];
						break;
					case "Type":
						item.Type = ConvertType.ToInt(strArray2[i]);
						break;
					case "AwardList":
						item.AwardList = ConvertType.ToArrayString(strArray2[i]);
						break;
					}
				}
				source[item.Id] = item;
				str5 = sr.ReadLine();
			}
			return source;
		}
	}
}
