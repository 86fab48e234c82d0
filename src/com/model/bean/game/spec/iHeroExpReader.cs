/*
 * Reads IHeroExp rows from tab-separated text into a dictionary keyed by Id. The fourth line names
 * the columns, and Exp1 through Exp5 are each converted by ConvertType.ToLong. Reading ends at the
 * first empty line or at the end of the stream.
 */
namespace com.model.bean.game.spec
{

	using System;
	using System.Collections.Generic;
	using System.IO;

	public class IHeroExpReader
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
				IHeroExp item = new IHeroExp();
				// Column order in the file does not matter: each column is found by its header
				// name, so Exp5 may come before Exp1 and still land in the right field.
				for (int i = 0; i < strArray.Length; i++)
				{
					switch (strArray[i])
					{
					// If the header lists Id twice, the later column wins, since both assignments
					// run in header order.
					case "Id":
						item.Id = strArray2[i];
						break;
					case "Exp1":
						item.Exp1 = ConvertType.ToLong(strArray2[i]);
						break;
					case "Exp2":
						item.Exp2 = ConvertType.ToLong(strArray2[i]);
						break;
					case "Exp3":
						item.Exp3 = ConvertType.ToLong(strArray2[i]);
						break;
					case "Exp4":
						item.Exp4 = ConvertType.ToLong(strArray2[i]);
						break;
					case "Exp5":
						item.Exp5 = ConvertType.ToLong(strArray2[i]);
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
