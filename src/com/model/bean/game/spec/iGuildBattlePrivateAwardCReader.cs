/*
 * Loads IGuildBattlePrivateAwardC items keyed by Id from tab-separated text, where the fourth line
 * names the columns. Only the Id and Coefficient columns are read, and the Coefficient text goes
 * through ConvertType.ToFloat.
 */
namespace com.model.bean.game.spec
{

	using System;
	using System.Collections.Generic;
	using System.IO;

	public class IGuildBattlePrivateAwardCReader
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
			// ReadLine returns null at the end of the stream, and IsNullOrEmpty treats that like a
			// blank line. If nothing follows the header, the method returns an empty dictionary.
			while (!string.IsNullOrEmpty(str5)) 
			{
				string[] strArray2 = str5.Split(m_splitChars);
				IGuildBattlePrivateAwardC item = new IGuildBattlePrivateAwardC();
				for (int i = 0; i < strArray.Length; i++)
				{
					switch (strArray[i])
					{
					case "Id":
						item.Id = strArray2[i];
						break;
					case "Coefficient":
						item.Coefficient = ConvertType.ToFloat(strArray2[i]);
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
