/*
 * Converts a tab-separated stream into IGuildTimeLimitTaskPool items keyed by Id, based on the
 * column names in the fourth line. Lv is read with ConvertType.ToInt, and Condition and AwardList
 * with ConvertType.ToArrayString. Reading stops at the first empty line.
 */
namespace com.model.bean.game.spec
{

	using System;
	using System.Collections.Generic;
	using System.IO;

	public class IGuildTimeLimitTaskPoolReader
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
				// Trailing tabs leave empty cells at the end of strArray2, and these still count
				// as positions aligned with the header.
				string[] strArray2 = str5.Split(m_splitChars);
				IGuildTimeLimitTaskPool item = new IGuildTimeLimitTaskPool();
				for (int i = 0; i < strArray.Length; i++)
				{
					switch (strArray[i])
					{
					case "Id":
						item.Id = strArray2[i];
						break;
					case "Lv":
						item.Lv = ConvertType.ToInt(strArray2[i]);
						break;
					case "Condition":
						item.Condition = ConvertType.ToArrayString(strArray2[i]);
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
