/*
 * Loads the guardian-cultivation table into IGuardianCultivate objects keyed by Id. Reader reads
 * past three rows, takes names from the fourth, and fills each object by column position. Minimum
 * and maximum properties are integer arrays, and Consume is kept as raw text.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace com.model.bean.game.spec
{
	public class IGuardianCultivateReader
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
				IGuardianCultivate itemData = new IGuardianCultivate();
				for(int i=0; i<strProps.Length; i++)
				{
					switch(strProps[i])
					{
					case "Id":
						itemData.Id = strSourceArray[i];
						break;
					case "MinProperty":
						itemData.MinProperty = ConvertType.ToArrayInt(strSourceArray[i]);
						break;
					case "MaxProperty":
						itemData.MaxProperty = ConvertType.ToArrayInt(strSourceArray[i]);
						break;
					// Consume is taken as the cell text without conversion, unlike the integer
					// columns next to it.
					case "Consume":
						itemData.Consume = strSourceArray[i];
						break;
					case "GuildRes":
						itemData.GuildRes = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "Contribution":
						itemData.Contribution = ConvertType.ToInt(strSourceArray[i]);
						break;

					}
					
				}
				mRet[itemData.Id] = itemData;
			}
			
			return mRet;
		}
	}
}
