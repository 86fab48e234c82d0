/*
 * Turns a tab-separated refresh table into a dictionary from Id to IShopRefresh. The column header
 * on the fourth line decides which cell of each row feeds Id and which feeds RefreshTime.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace com.model.bean.game.spec
{
	public class IShopRefreshReader
	{
		private static readonly char[] m_splitChars = new char[] { '\t' };
	
		public static Dictionary<string, object> Reader(StreamReader sr)
		{
			Dictionary<string, object> m_list = new Dictionary<string, object>();

			string typeStr = sr.ReadLine();
			string c = sr.ReadLine();
			string d = sr.ReadLine();
			// If the stream ends before this line, fieldStr is null and the Split call below
			// throws NullReferenceException.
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
				IShopRefresh vo = new IShopRefresh(); 
				// Header columns other than Id and RefreshTime fall through the switch, so extra
				// columns in the table are passed over.
				for (int i=0; i<fields.Length; ++i) 
				{
					switch(fields[i])
					{
						case "Id":
							vo.Id = split[i];
							break;
						case "RefreshTime":
							vo.RefreshTime = ConvertType.ToInt(split[i]);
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
