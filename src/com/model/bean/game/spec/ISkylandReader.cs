/*
 * Builds a dictionary from Id to ISkyland out of a tab-separated table. Three lines are read past,
 * the fourth names the columns, and each non-empty line after it fills one ISkyland by matching
 * its cells to those names by position.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace com.model.bean.game.spec
{
	public class ISkylandReader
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
			// A blank line ends the table; anything after it in the stream is left unread.
			while (!String.IsNullOrEmpty(line))
			{
				string[] split = line.Split(m_splitChars);
				ISkyland vo = new ISkyland(); 
				for (int i=0; i<fields.Length; ++i) 
				{
					switch(fields[i])
					{
						case "Id":
							vo.Id = split[i];
							break;
						// Idx and MagicStone are ints, MonsterId and LevelId stay as text, Exp
						// becomes a long array and AwardList a string array.
						case "Idx":
							vo.Idx = ConvertType.ToInt(split[i]);
							break;
						case "MonsterId":
							vo.MonsterId = split[i];
							break;
						case "MagicStone":
							vo.MagicStone = ConvertType.ToInt(split[i]);
							break;
						case "LevelId":
							vo.LevelId = split[i];
							break;
						case "Exp":
							vo.Exp = ConvertType.ToArrayLong(split[i]);
							break;
						case "AwardList":
							vo.AwardList = ConvertType.ToArrayString(split[i]);
							break;
					}
				}
				// The same Id on two rows keeps only the later one.
				m_list[vo.Id] = vo;
				line = sr.ReadLine();
			}
			return (m_list);
		}

	}
}
