/*
 * Builds IEquipAdvanced objects from a tab-separated table and returns them keyed by Id. Reader
 * moves past three leading rows and takes column names from the fourth. It then turns each later
 * line into one object, matching cells to properties by column position. Values are typed as
 * object, so callers cast them back to IEquipAdvanced.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace com.model.bean.game.spec
{
	public class IEquipAdvancedReader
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
				// Only the first letter is raised, so the header cell "qualityExtendAdvanced"
				// becomes "QualityExtendAdvanced" and matches its case below. Empty cells are
				// skipped because Substring(0,1) would throw on them.
				strProps[i] = strProps[i].Substring(0,1).ToUpperInvariant()+strProps[i].Substring(1);
			}
			for(string strLine=sr.ReadLine(); !string.IsNullOrEmpty(strLine); strLine=sr.ReadLine())
			{
				string[] strSourceArray = strLine.Split(m_splitChars);
				IEquipAdvanced itemData = new IEquipAdvanced();
				for(int i=0; i<strProps.Length; i++)
				{
					switch(strProps[i])
					{
					case "Id":
						itemData.Id = strSourceArray[i];
						break;
					case "Job":
						itemData.Job = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "Type":
						itemData.Type = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "Quality":
						itemData.Quality = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "QualityExtendAdvanced":
						itemData.QualityExtendAdvanced = ConvertType.ToArrayFloat(strSourceArray[i]);
						break;

					}
					
				}
				mRet[itemData.Id] = itemData;
			}
			
			return mRet;
		}
	}
}
