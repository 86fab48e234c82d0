/*
 * Reads IGuildExp rows from tab-separated text into a dictionary keyed by Id. After three dropped
 * lines, the header selects the CurExp and TotalExp columns, converted with ConvertType.ToLong,
 * and the TaskNum column, converted with ConvertType.ToInt.
 */
namespace com.model.bean.game.spec
{

	using System;
	using System.Collections.Generic;
	using System.IO;

	public class IGuildExpReader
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
				IGuildExp item = new IGuildExp();
				for (int i = 0; i < strArray.Length; i++)
				{
					switch (strArray[i])
					{
					case "Id":
						item.Id = strArray2[i];
						break;
					case "CurExp":
						item.CurExp = ConvertType.ToLong(strArray2[i]);
						break;
					case "TotalExp":
						item.TotalExp = ConvertType.ToLong(strArray2[i]);
						break;
					case "TaskNum":
						item.TaskNum = ConvertType.ToInt(strArray2[i]);
						break;
					}
				}
				// Values are typed as object, so callers must cast back to IGuildExp to reach
				// CurExp or TotalExp.
				source[item.Id] = item;
				str5 = sr.ReadLine();
			}
			return source;
		}
	}
}
