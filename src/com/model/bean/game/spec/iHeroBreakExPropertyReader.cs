/*
 * Loads IHeroBreakExProperty items keyed by Id from tab-separated text, where the fourth line
 * names the columns. ExtendProperty and TotalExtendProperty are each converted with
 * ConvertType.ToArrayFloat, and rows are read until an empty line or the end of the stream.
 */
namespace com.model.bean.game.spec
{

	using System;
	using System.Collections.Generic;
	using System.IO;

	public class IHeroBreakExPropertyReader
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
			// Null at the end of the stream and an empty line both end the loop, so a stream with
			// nothing after the header gives an empty dictionary.
			string str5 = sr.ReadLine();
			while (!string.IsNullOrEmpty(str5)) 
			{
				string[] strArray2 = str5.Split(m_splitChars);
				IHeroBreakExProperty item = new IHeroBreakExProperty();
				for (int i = 0; i < strArray.Length; i++)
				{
					switch (strArray[i])
					{
					case "Id":
						item.Id = strArray2[i];
						break;
					case "ExtendProperty":
						item.ExtendProperty = ConvertType.ToArrayFloat(strArray2[i]);
						break;
					case "TotalExtendProperty":
						item.TotalExtendProperty = ConvertType.ToArrayFloat(strArray2[i]);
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
