/*
 * Loads the food table into IFood objects keyed by Id, one per data line. The fourth line names
 * the columns, and each name picks which property and which ConvertType conversion a cell gets.
 * Callers receive the objects as object values and must cast them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace com.model.bean.game.spec
{
	public class IFoodReader
	{
		private static Dictionary<string,int> m_columnIndexes;
		private static readonly char[] m_splitChars = new char[]{'\t'};
		
		public static Dictionary<string, object> Reader(System.IO.StreamReader sr)
		{
			Dictionary<string, object> mRet = new Dictionary<string, object>();
			string strNames = sr.ReadLine();
			// These reads advance the stream past the rows ahead of the column-name row. Their
			// values are not used in building the objects.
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
				IFood itemData = new IFood();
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
					case "KitchenLevel":
						itemData.KitchenLevel = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "Quality":
						itemData.Quality = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "SalePrice":
						itemData.SalePrice = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "Defaultflag":
						itemData.Defaultflag = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "NeedItemList":
						itemData.NeedItemList = ConvertType.ToArrayString(strSourceArray[i]);
						break;
					case "MakeTime":
						itemData.MakeTime = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "HeroBuff":
						itemData.HeroBuff = ConvertType.ToArrayString(strSourceArray[i]);
						break;
					case "TeamBuff":
						// TeamBuff is parsed as a single float, while HeroBuff above is a string
						// array and MonsterBuff below stays raw text.
						itemData.TeamBuff = ConvertType.ToFloat(strSourceArray[i]);
						break;
					case "MonsterBuff":
						itemData.MonsterBuff = strSourceArray[i];
						break;
					case "GuardianSatiation":
						itemData.GuardianSatiation = ConvertType.ToInt(strSourceArray[i]);
						break;

					}
					
				}
				// Later rows with the same Id replace earlier ones in the result.
				mRet[itemData.Id] = itemData;
			}
			
			return mRet;
		}
	}
}
