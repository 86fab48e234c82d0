/*
 * Reads the first-charge table into IFirstCharge objects keyed by Id. Each row carries an Id and
 * an award list, converted by ConvertType.ToArrayString. Rows are read until a blank line or the
 * end of the stream.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace com.model.bean.game.spec
{
	public class IFirstChargeReader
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
				IFirstCharge itemData = new IFirstCharge();
				for(int i=0; i<strProps.Length; i++)
				{
					switch(strProps[i])
					{
					case "Id":
						itemData.Id = strSourceArray[i];
						break;
					case "AwardList":
						itemData.AwardList = ConvertType.ToArrayString(strSourceArray[i]);
						break;

					}
					
				}
				// A repeated Id replaces the earlier entry instead of throwing, because assignment
				// through the indexer is used rather than Add.
				mRet[itemData.Id] = itemData;
			}
			
			return mRet;
		}
	}
}
