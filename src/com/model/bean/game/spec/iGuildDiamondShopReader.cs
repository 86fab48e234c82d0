/*
 * Fills a dictionary of IGuildDiamondShop items keyed by Id from a tab-separated stream. The
 * fourth line's header names route PropId as raw text and PropNum, DrawPrice and RefreshPrice
 * through ConvertType.ToInt. Each line becomes one item until an empty line is reached.
 */
namespace com.model.bean.game.spec
{

	using System;
	using System.Collections.Generic;
	using System.IO;

	public class IGuildDiamondShopReader
	{
		private static readonly char[] m_splitChars = { '\t' };
		
		public static Dictionary<string, object> Reader(StreamReader sr)
		{
			Dictionary<string, object> source = new Dictionary<string, object>();
			string str = sr.ReadLine();
			string str2 = sr.ReadLine();
			string str3 = sr.ReadLine();
			string str4 = sr.ReadLine();
			// Split keeps the empty strings between adjacent tabs, so each header position stays
			// aligned with the same position in every data row.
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
				IGuildDiamondShop item = new IGuildDiamondShop();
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
				source[item.Id] = item;
				str5 = sr.ReadLine();
			}
			return source;
		}
	}
}
