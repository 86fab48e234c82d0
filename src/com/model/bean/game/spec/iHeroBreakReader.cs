/*
 * Parses IHeroBreak items keyed by Id from a tab-separated stream. Three lines are skipped and the
 * fourth names the columns. Each following row fills BreakProp via ConvertType.ToArrayString, and
 * ChipNum and Gold via ConvertType.ToInt.
 */
namespace com.model.bean.game.spec
{

	using System;
	using System.Collections.Generic;
	using System.IO;

	public class IHeroBreakReader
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
				// A new item is created per row, so a field whose column is missing from the
				// header keeps the item's own default rather than a value from a previous row.
				IHeroBreak item = new IHeroBreak();
				for (int i = 0; i < strArray.Length; i++)
				{
					switch (strArray[i])
					{
					case "Id":
						item.Id = strArray2[i];
						break;
					case "BreakProp":
						item.BreakProp = ConvertType.ToArrayString(strArray2[i]);
						break;
					case "ChipNum":
						item.ChipNum = ConvertType.ToInt(strArray2[i]);
						break;
					case "Gold":
						item.Gold = ConvertType.ToInt(strArray2[i]);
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
