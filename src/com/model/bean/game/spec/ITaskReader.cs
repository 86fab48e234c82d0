/*
 * Loads the task table from a tab-separated stream into a dictionary of ITask objects keyed by Id.
 * Three lines are passed over, the fourth gives the column names, and each later line until an
 * empty one is matched to those names by position. Columns are converted to ints, string arrays or
 * kept as raw strings according to their name.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace com.model.bean.game.spec
{
	public class ITaskReader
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
			// Reading stops at the first empty line or at the end of the stream, whichever comes
			// first.
			while (!String.IsNullOrEmpty(line))
			{
				string[] split = line.Split(m_splitChars);
				ITask vo = new ITask(); 
				for (int i=0; i<fields.Length; ++i) 
				{
					switch(fields[i])
					{
						case "Id":
							vo.Id = split[i];
							break;
						// Type, Trigger, Condition, VitalityNum and Ranking are parsed as ints
						// through ConvertType.ToInt.
						case "Type":
							vo.Type = ConvertType.ToInt(split[i]);
							break;
						case "Trigger":
							vo.Trigger = ConvertType.ToInt(split[i]);
							break;
						case "TriggerParam":
							vo.TriggerParam = ConvertType.ToArrayString(split[i]);
							break;
						case "Condition":
							vo.Condition = ConvertType.ToInt(split[i]);
							break;
						// StartTime and CloseTime are stored as raw text with no date parsing
						// here; MaxProgress, Prev, Next and StateName are kept as strings too.
						case "StartTime":
							vo.StartTime = split[i];
							break;
						case "CloseTime":
							vo.CloseTime = split[i];
							break;
						case "ConditionParam":
							vo.ConditionParam = ConvertType.ToArrayString(split[i]);
							break;
						case "MaxProgress":
							vo.MaxProgress = split[i];
							break;
						case "Prev":
							vo.Prev = split[i];
							break;
						case "Next":
							vo.Next = split[i];
							break;
						case "WorldIdList":
							vo.WorldIdList = ConvertType.ToArrayString(split[i]);
							break;
						case "VitalityNum":
							vo.VitalityNum = ConvertType.ToInt(split[i]);
							break;
						case "AwardList":
							vo.AwardList = ConvertType.ToArrayString(split[i]);
							break;
						case "StateName":
							vo.StateName = split[i];
							break;
						case "Ranking":
							vo.Ranking = ConvertType.ToInt(split[i]);
							break;
					}
				}
				// The last row with a given Id wins.
				m_list[vo.Id] = vo;
				line = sr.ReadLine();
			}
			return (m_list);
		}

	}
}
