/*
 * Converts the food-building table into IFoodBuilding objects keyed by Id. The header row decides
 * which property each column fills. Level, duration and count columns go through
 * ConvertType.ToInt, the item list becomes a string array, and the price columns stay raw text.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace com.model.bean.game.spec
{
	public class IFoodBuildingReader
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
				// ToUpperInvariant makes the change culture-independent, so "id" always becomes
				// "Id" whatever the device locale.
				strProps[i] = strProps[i].Substring(0,1).ToUpperInvariant()+strProps[i].Substring(1);
			}
			for(string strLine=sr.ReadLine(); !string.IsNullOrEmpty(strLine); strLine=sr.ReadLine())
			{
				string[] strSourceArray = strLine.Split(m_splitChars);
				IFoodBuilding itemData = new IFoodBuilding();
				for(int i=0; i<strProps.Length; i++)
				{
					switch(strProps[i])
					{
					case "Id":
						itemData.Id = strSourceArray[i];
						break;
					case "Prefab":
						itemData.Prefab = strSourceArray[i];
						break;
					case "Level":
						itemData.Level = ConvertType.ToInt(strSourceArray[i]);
						break;
					// BuildPrice is stored as the cell text with no conversion, as is
					// BuyTablePrice below.
					case "BuildPrice":
						itemData.BuildPrice = strSourceArray[i];
						break;
					case "UpgradeDuration":
						itemData.UpgradeDuration = ConvertType.ToInt(strSourceArray[i]);
						break;
					// This case needs the header to read "upgradeNneedItemList" or
					// "UpgradeNneedItemList". Any other spelling leaves the property unset.
					case "UpgradeNneedItemList":
						itemData.UpgradeNneedItemList = ConvertType.ToArrayString(strSourceArray[i]);
						break;
					case "StoveNum":
						itemData.StoveNum = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "FoodNum":
						itemData.FoodNum = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "BuyTablePrice":
						itemData.BuyTablePrice = strSourceArray[i];
						break;
					case "VipTableLevel":
						itemData.VipTableLevel = ConvertType.ToInt(strSourceArray[i]);
						break;

					}
					
				}
				mRet[itemData.Id] = itemData;
			}
			
			return mRet;
		}
	}
}
