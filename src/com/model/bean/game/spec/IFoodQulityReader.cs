/*
 * Reads the food-quality table into IFoodQulity objects keyed by Id. Each data line yields one
 * object holding timing and chance floats plus paired award and hero lists. Rows end at a blank
 * line or the end of the stream.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace com.model.bean.game.spec
{
	public class IFoodQulityReader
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
				// A fresh object is made for each row, so a property whose column is absent from
				// the header keeps its initial value rather than one carried over from the
				// previous row.
				IFoodQulity itemData = new IFoodQulity();
				for(int i=0; i<strProps.Length; i++)
				{
					switch(strProps[i])
					{
					case "Id":
						itemData.Id = strSourceArray[i];
						break;
					case "ReduceMakeFoodTime":
						itemData.ReduceMakeFoodTime = ConvertType.ToFloat(strSourceArray[i]);
						break;
					case "OddsGetFoodDouble":
						itemData.OddsGetFoodDouble = ConvertType.ToFloat(strSourceArray[i]);
						break;
					case "DiningAwardList":
						itemData.DiningAwardList = ConvertType.ToArrayString(strSourceArray[i]);
						break;
					case "DiningAwardOddsList":
						itemData.DiningAwardOddsList = ConvertType.ToArrayFloat(strSourceArray[i]);
						break;
					case "DiningAwardHeroOdds":
						itemData.DiningAwardHeroOdds = ConvertType.ToFloat(strSourceArray[i]);
						break;
					// This name is matched exactly as "DiningHerodds". It is separate from
					// "DiningAwardHeroOdds", which is read as a single float rather than an array.
					case "DiningHerodds":
						itemData.DiningHerodds = ConvertType.ToArrayFloat(strSourceArray[i]);
						break;
					case "DiningHeroList":
						itemData.DiningHeroList = ConvertType.ToArrayString(strSourceArray[i]);
						break;

					}
					
				}
				mRet[itemData.Id] = itemData;
			}
			
			return mRet;
		}
	}
}
