/*
 * Builds IWorship records from a tab-separated table. After three discarded lines and a
 * column-name line, each line up to a blank line or the end of the stream is matched to properties
 * by column name and stored under its Id.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace com.model.bean.game.spec
{
	public class IWorshipReader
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


				IWorship obj = new IWorship();
				for (int i = 0; i < filedNames.Length; i++)
				{
					switch (filedNames[i])
					{
						case "Id":
							obj.Id = (datas[i]);
							break;
						case "AwardIdList":
							// Both award lists split on commas into plain strings.
							obj.AwardIdList = ConvertType.ToArrayString(datas[i]);
							break;
						case "BeWorshipAwardList":
							obj.BeWorshipAwardList = ConvertType.ToArrayString(datas[i]);
							break;
						case "BeWorshipMaxNum":
							obj.BeWorshipMaxNum = ConvertType.ToInt(datas[i]);
							break;
						case "RefreshTime":
							// RefreshTime keeps the raw cell text with no parsing.
							obj.RefreshTime = (datas[i]);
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
