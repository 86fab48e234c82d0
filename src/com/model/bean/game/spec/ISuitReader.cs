/*
 * Reads a tab-separated suit table into a dictionary of ISuit objects keyed by Id. The capitalized
 * header names pick, for each cell of a data row, which property it fills and how it is converted.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace com.model.bean.game.spec
{
	public class ISuitReader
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
			while (!String.IsNullOrEmpty(line))
			{
				// Split keeps empty cells, so column indices stay aligned with the header even
				// when a cell is blank.
				string[] split = line.Split(m_splitChars);
				ISuit vo = new ISuit(); 
				for (int i=0; i<fields.Length; ++i) 
				{
					switch(fields[i])
					{
						case "Id":
							vo.Id = split[i];
							break;
						// SuitFormula and SkillIdList become string arrays, GiftElement and
						// GiftProperty int arrays, and GiftExtend a float array.
						case "SuitFormula":
							vo.SuitFormula = ConvertType.ToArrayString(split[i]);
							break;
						case "GiftElement":
							vo.GiftElement = ConvertType.ToArrayInt(split[i]);
							break;
						case "GiftProperty":
							vo.GiftProperty = ConvertType.ToArrayInt(split[i]);
							break;
						case "GiftExtend":
							vo.GiftExtend = ConvertType.ToArrayFloat(split[i]);
							break;
						case "SkillIdList":
							vo.SkillIdList = ConvertType.ToArrayString(split[i]);
							break;
					}
				}
				// A repeated Id replaces the earlier ISuit.
				m_list[vo.Id] = vo;
				line = sr.ReadLine();
			}
			return (m_list);
		}

	}
}
