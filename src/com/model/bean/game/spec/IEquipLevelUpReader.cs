/*
 * Reads a tab-separated table into IEquipLevelUp objects keyed by Id. The fourth line supplies the
 * column names, and each later line up to the first empty line or the end of the stream becomes
 * one object. Its ConsumeProp and ReinforcementPrice columns go through ConvertType array
 * conversions.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace com.model.bean.game.spec
{
	public class IEquipLevelUpReader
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
			// Split without options keeps empty cells, so header and data columns stay aligned.
			// For example, "id\t\tconsumeProp" gives three cells, and ConsumeProp is read from
			// index 2.
			string[] strProps = strDesc.Split(m_splitChars);
	
			for(int i=0; i<strProps.Length; i++)
			{
				if(string.IsNullOrEmpty(strProps[i])) continue;
				strProps[i] = strProps[i].Substring(0,1).ToUpperInvariant()+strProps[i].Substring(1);
			}
			for(string strLine=sr.ReadLine(); !string.IsNullOrEmpty(strLine); strLine=sr.ReadLine())
			{
				string[] strSourceArray = strLine.Split(m_splitChars);
				IEquipLevelUp itemData = new IEquipLevelUp();
				for(int i=0; i<strProps.Length; i++)
				{
					switch(strProps[i])
					{
					case "Id":
						itemData.Id = strSourceArray[i];
						break;
					case "ConsumeProp":
						itemData.ConsumeProp = ConvertType.ToArrayString(strSourceArray[i]);
						break;
					case "ReinforcementPrice":
						itemData.ReinforcementPrice = ConvertType.ToArrayInt(strSourceArray[i]);
						break;

					}
					
				}
				mRet[itemData.Id] = itemData;
			}
			
			return mRet;
		}
	}
}
