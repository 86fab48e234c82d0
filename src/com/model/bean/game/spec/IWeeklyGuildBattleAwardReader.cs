/*
 * Builds IWeeklyGuildBattleAward records from a tab-separated table. Three lines are discarded and
 * the fourth names the columns. Each later line, up to a blank line or the end of the stream,
 * becomes a record matched by column name and keyed by Id.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace com.model.bean.game.spec
{
	public class IWeeklyGuildBattleAwardReader
	{

		private static readonly char[] m_splitChars = new[] { '\t' };

		public static Dictionary<string, object> Reader(StreamReader sr)
		{
			Dictionary<string, object> cacheDatas = new Dictionary<string, object>();

			string className = sr.ReadLine();
			string space1 = sr.ReadLine();
			string space2 = sr.ReadLine();
			string fieldName = sr.ReadLine();
			string[] filedNames = fieldName.Split(m_splitChars);
			for (int i = 0; i < filedNames.Length; i++)
			{
				if (string.IsNullOrEmpty(filedNames[i]))
					continue;
				filedNames[i] = filedNames[i].Substring(0, 1).ToUpperInvariant() + filedNames[i].Substring(1);
			}
			string line = sr.ReadLine();
			while (!string.IsNullOrEmpty(line))
			{
				string[] datas = line.Split(m_splitChars);


				IWeeklyGuildBattleAward obj = new IWeeklyGuildBattleAward();
				for (int i = 0; i < filedNames.Length; i++)
				{
					switch (filedNames[i])
					{
						case "Id":
							obj.Id = (datas[i]);
							break;
						case "Type":
							obj.Type = ConvertType.ToInt(datas[i]);
							break;
						case "AwardList":
							// Each comma-separated entry is kept as a string; an empty cell gives
							// one empty entry.
							obj.AwardList = ConvertType.ToArrayString(datas[i]);
							break;
					}
				}

				cacheDatas[obj.Id] = (obj);
				line = sr.ReadLine();
			}
			return cacheDatas;
		}
	}
}
