/*
 * Reads IHeroIllustrated items keyed by Id from tab-separated text, taking column names from the
 * fourth line. Only Id and BoxAwardList are filled, the latter via ConvertType.ToArrayString,
 * until an empty line or the end of the stream.
 */
namespace com.model.bean.game.spec
{

	using System;
	using System.Collections.Generic;
	using System.IO;

	public class IHeroIllustratedReader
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
				// Each row is split on its own. If a row ends before the Id or BoxAwardList
				// column, strArray2[i] throws IndexOutOfRangeException, which stops the whole
				// read.
				string[] strArray2 = str5.Split(m_splitChars);
				IHeroIllustrated item = new IHeroIllustrated();
				for (int i = 0; i < strArray.Length; i++)
				{
					switch (strArray[i])
					{
					case "Id":
						item.Id = strArray2[i];
						break;
					case "BoxAwardList":
						item.BoxAwardList = ConvertType.ToArrayString(strArray2[i]);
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
