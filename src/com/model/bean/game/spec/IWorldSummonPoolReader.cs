/*
 * Builds IWorldSummonPool records in the same header-then-rows layout, but only the Id column is
 * read. Every other column is ignored, so each record carries just its key.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace com.model.bean.game.spec
{
	public class IWorldSummonPoolReader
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


				IWorldSummonPool obj = new IWorldSummonPool();
				for (int i = 0; i < filedNames.Length; i++)
				{
					switch (filedNames[i])
					{
						case "Id":
							obj.Id = (datas[i]);
							break;
					}
				}

				// Rows are keyed by Id, so a repeated Id keeps the last row.
				cacheDatas[obj.Id] = (obj);
				line = sr.ReadLine();
			}
			return cacheDatas;
		}
	}
}
