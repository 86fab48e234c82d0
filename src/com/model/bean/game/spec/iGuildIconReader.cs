/*
 * Loads IGuildIcon items keyed by Id from tab-separated text whose fourth line names the columns.
 * Res is converted with ConvertType.ToArrayLong, GuildRes with ConvertType.ToLong and VipLimit
 * with ConvertType.ToInt, one item per line until an empty line or the end of the stream.
 */
namespace com.model.bean.game.spec
{

	using System;
	using System.Collections.Generic;
	using System.IO;

	public class IGuildIconReader
	{
		private static readonly char[] m_splitChars = { '\t' };
		
		public static Dictionary<string, object> Reader(StreamReader sr)
		{
			Dictionary<string, object> source = new Dictionary<string, object>();
			string str = sr.ReadLine();
			string str2 = sr.ReadLine();
			string str3 = sr.ReadLine();
			string str4 = sr.ReadLine();
			// If the fourth line is empty, strArray holds a single empty name that matches no
			// case, so no cell of any row is copied into an item.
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
				IGuildIcon item = new IGuildIcon();
				for (int i = 0; i < strArray.Length; i++)
				{
					switch (strArray[i])
					{
					case "Id":
						item.Id = strArray2[i];
						break;
					case "Res":
						item.Res = ConvertType.ToArrayLong(strArray2[i]);
						break;
					case "GuildRes":
						item.GuildRes = ConvertType.ToLong(strArray2[i]);
						break;
					case "VipLimit":
						item.VipLimit = ConvertType.ToInt(strArray2[i]);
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
