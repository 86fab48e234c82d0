/*
 * Builds IHeroFetter items keyed by Id from a tab-separated stream, using the fourth line's names
 * to pick the columns. FetterHero is filled via ConvertType.ToArrayString, and HeroPropertyAdd and
 * HeroAttributeAdd via ConvertType.ToArrayFloat, one item per line until an empty line.
 */
namespace com.model.bean.game.spec
{

	using System;
	using System.Collections.Generic;
	using System.IO;

	public class IHeroFetterReader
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
				// ToUpperInvariant keeps the first-letter change independent of the current
				// culture, so the same header always yields the same case label.
				strArray[i] = strArray[i].Substring(0, 1).ToUpperInvariant() + strArray[i].Substring(1);
			}
			string str5 = sr.ReadLine();
			while (!string.IsNullOrEmpty(str5)) 
			{
				string[] strArray2 = str5.Split(m_splitChars);
				IHeroFetter item = new IHeroFetter();
				for (int i = 0; i < strArray.Length; i++)
				{
					switch (strArray[i])
					{
					case "Id":
						item.Id = strArray2[i];
						break;
					case "FetterHero":
						item.FetterHero = ConvertType.ToArrayString(strArray2[i]);
						break;
					case "HeroPropertyAdd":
						item.HeroPropertyAdd = ConvertType.ToArrayFloat(strArray2[i]);
						break;
					case "HeroAttributeAdd":
						item.HeroAttributeAdd = ConvertType.ToArrayFloat(strArray2[i]);
						break;
					}
				}
				// Entries are stored as object, so callers cast them to IHeroFetter. A later row
				// with a repeated Id replaces the earlier one.
				source[item.Id] = item;
				str5 = sr.ReadLine();
			}
			return source;
		}
	}
}
