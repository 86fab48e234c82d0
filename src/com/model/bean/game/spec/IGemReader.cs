/*
 * Loads the gem table into IGem objects keyed by Id. Reader reads past three rows, then fills one
 * IGem per data line by column position. Upgrade and sale prices are integer arrays, and Icon and
 * UpgradeId are kept as text.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace com.model.bean.game.spec
{
	public class IGemReader
	{
		private static Dictionary<string,int> m_columnIndexes;
		private static readonly char[] m_splitChars = new char[]{'\t'};
		
		public static Dictionary<string, object> Reader(System.IO.StreamReader sr)
		{
			Dictionary<string, object> mRet = new Dictionary<string, object>();
			string strNames = sr.ReadLine();
			string strTypes = sr.ReadLine();
			//can ignore row
			string strFormat = sr.ReadLine();
			
			string strDesc = sr.ReadLine();
			string[] strProps = strDesc.Split(m_splitChars);
	
			for(int i=0; i<strProps.Length; i++)
			{
				if(string.IsNullOrEmpty(strProps[i])) continue;
				strProps[i] = strProps[i].Substring(0,1).ToUpperInvariant()+strProps[i].Substring(1);
			}
			for(string strLine=sr.ReadLine(); !string.IsNullOrEmpty(strLine); strLine=sr.ReadLine())
			{
				string[] strSourceArray = strLine.Split(m_splitChars);
				IGem itemData = new IGem();
				for(int i=0; i<strProps.Length; i++)
				{
					switch(strProps[i])
					{
					case "Id":
						itemData.Id = strSourceArray[i];
						break;
					case "Icon":
						itemData.Icon = strSourceArray[i];
						break;
					case "Type":
						itemData.Type = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "Quality":
						itemData.Quality = ConvertType.ToInt(strSourceArray[i]);
						break;
					// UpgradeId is stored as raw text, so it can be looked up as a key in a
					// dictionary this reader returns.
					case "UpgradeId":
						itemData.UpgradeId = strSourceArray[i];
						break;
					case "UpgradeNeeds":
						itemData.UpgradeNeeds = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "UpgradePrice":
						itemData.UpgradePrice = ConvertType.ToArrayInt(strSourceArray[i]);
						break;
					case "SalePrice":
						itemData.SalePrice = ConvertType.ToArrayInt(strSourceArray[i]);
						break;

					}
					
				}
				// The result is keyed by the Id cell, and duplicate Ids leave only the last row.
				mRet[itemData.Id] = itemData;
			}
			
			return mRet;
		}
	}
}
