/*
 * Loads a tab-separated box table into a dictionary of ISoulBox objects keyed by Id. The header
 * row is read once, its names are capitalized, and each data row is then walked by column index,
 * converting cells into ints or string arrays according to the matched name. Rows are read up to
 * the first empty line or the end of the stream.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace com.model.bean.game.spec
{
	public class ISoulBoxReader
	{
		private static readonly char[] m_splitChars = new char[] { '\t' };
	
		public static Dictionary<string, object> Reader(StreamReader sr)
		{
			Dictionary<string, object> m_list = new Dictionary<string, object>();

			string typeStr = sr.ReadLine();
			string c = sr.ReadLine();
			string d = sr.ReadLine();
			string fieldStr = sr.ReadLine();
			string[] fields = fieldStr.Split(m_splitChars);
			for (int i=0; i<fields.Length; ++i) 
			{
				if (String.IsNullOrEmpty(fields[i]))
					continue;
				fields[i] = fields[i].Substring(0, 1).ToUpperInvariant() + fields[i].Substring(1); 
			}

			string line = sr.ReadLine();
			// A line holding only a tab is not empty, so it still produces an ISoulBox with blank
			// cells.
			while (!String.IsNullOrEmpty(line))
			{
				// Split keeps empty cells, so "1\t\t5" gives three entries and later columns keep
				// their positions.
				string[] split = line.Split(m_splitChars);
				ISoulBox vo = new ISoulBox(); 
				for (int i=0; i<fields.Length; ++i) 
				{
					switch(fields[i])
					{
						case "Id":
							vo.Id = split[i];
							break;
						// Day, Price, SeeVipLv, UseVipLv, RefreshPrice and RefreshVipLv are ints;
						// AwardIdList, NumList and List0 through List4 are string arrays, so
						// NumList is not turned into numbers here.
						case "Day":
							vo.Day = ConvertType.ToInt(split[i]);
							break;
						case "Price":
							vo.Price = ConvertType.ToInt(split[i]);
							break;
						case "SeeVipLv":
							vo.SeeVipLv = ConvertType.ToInt(split[i]);
							break;
						case "UseVipLv":
							vo.UseVipLv = ConvertType.ToInt(split[i]);
							break;
						case "RefreshPrice":
							vo.RefreshPrice = ConvertType.ToInt(split[i]);
							break;
						case "RefreshVipLv":
							vo.RefreshVipLv = ConvertType.ToInt(split[i]);
							break;
						case "AwardIdList":
							vo.AwardIdList = ConvertType.ToArrayString(split[i]);
							break;
						case "NumList":
							vo.NumList = ConvertType.ToArrayString(split[i]);
							break;
						case "List0":
							vo.List0 = ConvertType.ToArrayString(split[i]);
							break;
						case "List1":
							vo.List1 = ConvertType.ToArrayString(split[i]);
							break;
						case "List2":
							vo.List2 = ConvertType.ToArrayString(split[i]);
							break;
						case "List3":
							vo.List3 = ConvertType.ToArrayString(split[i]);
							break;
						case "List4":
							vo.List4 = ConvertType.ToArrayString(split[i]);
							break;
					}
				}
				// A later row with the same Id overwrites the earlier one.
				m_list[vo.Id] = vo;
				line = sr.ReadLine();
			}
			return (m_list);
		}

	}
}
