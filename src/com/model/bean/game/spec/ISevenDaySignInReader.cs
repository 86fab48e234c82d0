/*
 * Parses a tab-separated table from the stream into a dictionary of ISevenDaySignIn objects keyed
 * by Id. Three lines are read to move past them, the fourth gives the column names, and each later
 * line up to the first empty one fills one object by column position.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace com.model.bean.game.spec
{
	public class ISevenDaySignInReader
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
				// Only the first letter is raised, so a header "awardList" becomes "AwardList" and
				// matches, while "awardlist" becomes "Awardlist" and matches no case.
				fields[i] = fields[i].Substring(0, 1).ToUpperInvariant() + fields[i].Substring(1); 
			}

			string line = sr.ReadLine();
			while (!String.IsNullOrEmpty(line))
			{
				string[] split = line.Split(m_splitChars);
				ISevenDaySignIn vo = new ISevenDaySignIn(); 
				for (int i=0; i<fields.Length; ++i) 
				{
					switch(fields[i])
					{
						case "Id":
							vo.Id = split[i];
							break;
						case "AwardList":
							vo.AwardList = ConvertType.ToArrayString(split[i]);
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
