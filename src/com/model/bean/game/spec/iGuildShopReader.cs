/*
 * Reads IGuildShop items keyed by Id from tab-separated text, taking column names from the fourth
 * line. PropId is stored as text and PropNum, DrawPrice and RefreshPrice go through
 * ConvertType.ToInt, one item per line until an empty line or the end of the stream.
 */
namespace com.model.bean.game.spec
{

	using System;
	using System.Collections.Generic;
	using System.IO;

	public class IGuildShopReader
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
				// Runs once per header cell before any data row is read, so the per-row switch
				// compares against names that are already normalised.
				strArray[i] = strArray[i].Substring(0, 1).ToUpperInvariant() + strArray[i].Substring(1);
			}
			string str5 = sr.ReadLine();
			while (!string.IsNullOrEmpty(str5)) 
			{
				string[] strArray2 = str5.Split(m_splitChars);
				IGuildShop item = new IGuildShop();
				for (int i = 0; i < strArray.Length; i++)
				{
					switch (strArray[i])
					{
					case "Id":
						item.Id = strArray2[i];
						break;
					case "PropId":
						item.PropId = strArray2[i];
						break;
					case "PropNum":
						item.PropNum = ConvertType.ToInt(strArray2[i]);
						break;
					case "DrawPrice":
						item.DrawPrice = ConvertType.ToInt(strArray2[i]);
						break;
					case "RefreshPrice":
						item.RefreshPrice = ConvertType.ToInt(strArray2[i]);
						break;
					}
				}
				// The last row with a given Id is the one kept in the dictionary.
				source[item.Id] = item;
				str5 = sr.ReadLine();
			}
			return source;
		}
	}
}
