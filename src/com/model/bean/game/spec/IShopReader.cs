/*
 * Reads a tab-separated shop table into a dictionary of IShop objects keyed by Id. The fourth line
 * supplies column names, which are capitalized and then matched against each data row by index.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace com.model.bean.game.spec
{
	public class IShopReader
	{
		private static readonly char[] m_splitChars = new char[] { '\t' };
	
		public static Dictionary<string, object> Reader(StreamReader sr)
		{
			Dictionary<string, object> m_list = new Dictionary<string, object>();

			string typeStr = sr.ReadLine();
			string c = sr.ReadLine();
			string d = sr.ReadLine();
			string fieldStr = sr.ReadLine();
			// Split keeps empty cells, so "Id\t\tPropNum" gives three entries and header positions
			// stay aligned with data cells.
			string[] fields = fieldStr.Split(m_splitChars);
			for (int i=0; i<fields.Length; ++i) 
			{
				if (String.IsNullOrEmpty(fields[i]))
					continue;
				fields[i] = fields[i].Substring(0, 1).ToUpperInvariant() + fields[i].Substring(1); 
			}

			string line = sr.ReadLine();
			// The loop ends at the first empty line as well as at the end of the stream, so rows
			// placed after a blank line are never read.
			while (!String.IsNullOrEmpty(line))
			{
				string[] split = line.Split(m_splitChars);
				IShop vo = new IShop(); 
				for (int i=0; i<fields.Length; ++i) 
				{
					switch(fields[i])
					{
						case "Id":
							vo.Id = split[i];
							break;
						case "PropId":
							vo.PropId = split[i];
							break;
						case "PropNum":
							// PropNum, DrawPrice and RefreshPrice go through ConvertType.ToInt,
							// while PropId keeps the raw cell text.
							vo.PropNum = ConvertType.ToInt(split[i]);
							break;
						case "DrawPrice":
							vo.DrawPrice = ConvertType.ToInt(split[i]);
							break;
						case "RefreshPrice":
							vo.RefreshPrice = ConvertType.ToInt(split[i]);
							break;
					}
				}
				m_list[vo.Id] = vo;
				line = sr.ReadLine();
			}
			return (m_list);
		}

	}
}
