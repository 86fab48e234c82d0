/*
 * Builds a dictionary from Id to IShopPrice out of a tab-separated table. Three lines are passed
 * over, the fourth names the columns, and every later line until an empty line or the end of the
 * stream fills one IShopPrice by column index.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace com.model.bean.game.spec
{
	public class IShopPriceReader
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
				// Empty header names are skipped because Substring(0, 1) would throw on them; such
				// columns then match no case below.
				if (String.IsNullOrEmpty(fields[i]))
					continue;
				fields[i] = fields[i].Substring(0, 1).ToUpperInvariant() + fields[i].Substring(1); 
			}

			string line = sr.ReadLine();
			while (!String.IsNullOrEmpty(line))
			{
				string[] split = line.Split(m_splitChars);
				IShopPrice vo = new IShopPrice(); 
				for (int i=0; i<fields.Length; ++i) 
				{
					switch(fields[i])
					{
						case "Id":
							vo.Id = split[i];
							break;
						case "Price":
							vo.Price = ConvertType.ToArrayInt(split[i]);
							break;
						case "Refresh":
							vo.Refresh = ConvertType.ToArrayInt(split[i]);
							break;
					}
				}
				// A repeated Id replaces the earlier entry, so the last row with that Id wins.
				m_list[vo.Id] = vo;
				line = sr.ReadLine();
			}
			return (m_list);
		}

	}
}
