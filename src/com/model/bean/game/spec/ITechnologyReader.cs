/*
 * Turns a tab-separated technology table into a dictionary from Id to ITechnology. The header on
 * the fourth line maps cells to properties by position, and rows are read until an empty line or
 * the end of the stream.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace com.model.bean.game.spec
{
	public class ITechnologyReader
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
				string[] split = line.Split(m_splitChars);
				ITechnology vo = new ITechnology(); 
				for (int i=0; i<fields.Length; ++i) 
				{
					switch(fields[i])
					{
						case "Id":
							vo.Id = split[i];
							break;
						// Icon and StrName are read as string arrays, not single strings.
						case "Icon":
							vo.Icon = ConvertType.ToArrayString(split[i]);
							break;
						case "StrName":
							vo.StrName = ConvertType.ToArrayString(split[i]);
							break;
						// ConstructionValue and Diamond go through ConvertType.ToLong for the
						// 64-bit range.
						case "ConstructionValue":
							vo.ConstructionValue = ConvertType.ToLong(split[i]);
							break;
						case "Diamond":
							vo.Diamond = ConvertType.ToLong(split[i]);
							break;
						case "TechnologyList":
							vo.TechnologyList = ConvertType.ToArrayString(split[i]);
							break;
					}
				}
				// When two rows share an Id, the later ITechnology is kept.
				m_list[vo.Id] = vo;
				line = sr.ReadLine();
			}
			return (m_list);
		}

	}
}
