/*
 * Loads the skill table from a tab-separated stream into a dictionary of ISkill objects keyed by
 * Id. After three passed-over lines, the header row is capitalized once and reused to map each
 * cell of every data row onto a property by position. Reading stops at the first empty line or the
 * end of the stream.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace com.model.bean.game.spec
{
	public class ISkillReader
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
				// Capitalizing only the first character turns "maxLevel" into "MaxLevel"; a header
				// already written as "MaxLevel" is left as is.
				fields[i] = fields[i].Substring(0, 1).ToUpperInvariant() + fields[i].Substring(1); 
			}

			string line = sr.ReadLine();
			while (!String.IsNullOrEmpty(line))
			{
				string[] split = line.Split(m_splitChars);
				ISkill vo = new ISkill(); 
				// For each header index i the row cell split[i] is read only when the name matches
				// a case, so a matched column past the end of a short row throws
				// IndexOutOfRangeException, while unmatched columns are never touched.
				for (int i=0; i<fields.Length; ++i) 
				{
					switch(fields[i])
					{
						case "Id":
							vo.Id = split[i];
							break;
						// Sound1, Sound2, Icon and Animation keep the raw cell text; AnimEffect
						// and BuffList become string arrays through ConvertType.ToArrayString.
						case "Sound1":
							vo.Sound1 = split[i];
							break;
						case "Sound2":
							vo.Sound2 = split[i];
							break;
						case "Icon":
							vo.Icon = split[i];
							break;
						case "CanBreak":
							vo.CanBreak = ConvertType.ToInt(split[i]);
							break;
						case "MaxLevel":
							vo.MaxLevel = ConvertType.ToInt(split[i]);
							break;
						case "Job":
							vo.Job = ConvertType.ToInt(split[i]);
							break;
						case "IsActive":
							vo.IsActive = ConvertType.ToInt(split[i]);
							break;
						case "Target":
							vo.Target = ConvertType.ToInt(split[i]);
							break;
						// PowerAffectRate, AffectValue, AffectPercent, ValueIncrease, Cd and
						// ExpendValue are read as float; the other numeric columns are read as
						// int.
						case "PowerAffectRate":
							vo.PowerAffectRate = ConvertType.ToFloat(split[i]);
							break;
						case "AffectType":
							vo.AffectType = ConvertType.ToInt(split[i]);
							break;
						case "AffectValue":
							vo.AffectValue = ConvertType.ToFloat(split[i]);
							break;
						case "AffectPercent":
							vo.AffectPercent = ConvertType.ToFloat(split[i]);
							break;
						case "ValueIncrease":
							vo.ValueIncrease = ConvertType.ToFloat(split[i]);
							break;
						case "ExpendBubble":
							vo.ExpendBubble = ConvertType.ToInt(split[i]);
							break;
						case "Cd":
							vo.Cd = ConvertType.ToFloat(split[i]);
							break;
						case "ExpendType":
							vo.ExpendType = ConvertType.ToInt(split[i]);
							break;
						case "ExpendValue":
							vo.ExpendValue = ConvertType.ToFloat(split[i]);
							break;
						case "Animation":
							vo.Animation = split[i];
							break;
						case "AnimEffect":
							vo.AnimEffect = ConvertType.ToArrayString(split[i]);
							break;
						case "BuffList":
							vo.BuffList = ConvertType.ToArrayString(split[i]);
							break;
					}
				}
				// A later row with the same Id overwrites the earlier ISkill.
				m_list[vo.Id] = vo;
				line = sr.ReadLine();
			}
			return (m_list);
		}

	}
}
