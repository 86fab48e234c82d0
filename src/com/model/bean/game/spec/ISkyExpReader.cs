/*
 * Parses a tab-separated experience table into a dictionary of ISkyExp objects keyed by Id. The
 * header row sets which cell goes to Id, Exp1 and Exp2, and data rows are read until an empty line
 * or the end of the stream.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace com.model.bean.game.spec
{
	public class ISkyExpReader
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
				ISkyExp vo = new ISkyExp(); 
				for (int i=0; i<fields.Length; ++i) 
				{
					switch(fields[i])
					{
						case "Id":
							vo.Id = split[i];
							break;
						// Exp1 and Exp2 go through ConvertType.ToLong rather than ToInt, giving
						// them the 64-bit range.
						case "Exp1":
							vo.Exp1 = ConvertType.ToLong(split[i]);
							break;
						case "Exp2":
							vo.Exp2 = ConvertType.ToLong(split[i]);
							break;
					}
				}
				// Duplicate Ids keep only the last row read.
				m_list[vo.Id] = vo;
				line = sr.ReadLine();
			}
			return (m_list);
		}

	}
}
