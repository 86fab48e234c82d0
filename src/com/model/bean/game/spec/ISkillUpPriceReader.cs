/*
 * Reads the skill upgrade price table into a dictionary from Id to ISkillUpPrice. The header on
 * the fourth line is matched case-sensitively after its first letter is raised, and each data row
 * until an empty line yields one entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace com.model.bean.game.spec
{
	public class ISkillUpPriceReader
	{
		private static readonly char[] m_splitChars = new char[] { '\t' };
	
		public static Dictionary<string, object> Reader(StreamReader sr)
		{
			Dictionary<string, object> m_list = new Dictionary<string, object>();

			string typeStr = sr.ReadLine();
			string c = sr.ReadLine();
			string d = sr.ReadLine();
			string fieldStr = sr.ReadLine();
			// Split keeps empty cells, so a blank cell still takes its slot and later columns keep
			// their positions.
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
				ISkillUpPrice vo = new ISkillUpPrice(); 
				for (int i=0; i<fields.Length; ++i) 
				{
					switch(fields[i])
					{
						// The comparison is exact, so a header "ID" stays "ID" and does not fill
						// Id.
						case "Id":
							vo.Id = split[i];
							break;
						// All five price columns are parsed as int through ConvertType.ToInt.
						case "ActiveSkill":
							vo.ActiveSkill = ConvertType.ToInt(split[i]);
							break;
						case "PassiveSkill":
							vo.PassiveSkill = ConvertType.ToInt(split[i]);
							break;
						case "AwakenActiveSkill":
							vo.AwakenActiveSkill = ConvertType.ToInt(split[i]);
							break;
						case "AwakenPassiveSkill":
							vo.AwakenPassiveSkill = ConvertType.ToInt(split[i]);
							break;
						case "HideSkill":
							vo.HideSkill = ConvertType.ToInt(split[i]);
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
