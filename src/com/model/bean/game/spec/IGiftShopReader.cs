/*
 * Reads the gift-shop table into IGiftShop objects keyed by Id. The header row picks a property
 * for each column, and each data line up to a blank one becomes an object. Award becomes a string
 * array and DiamondId stays as text.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace com.model.bean.game.spec
{
	public class IGiftShopReader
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
				IGiftShop itemData = new IGiftShop();
				for(int i=0; i<strProps.Length; i++)
				{
					switch(strProps[i])
					{
					case "Id":
						itemData.Id = strSourceArray[i];
						break;
					// "Idx" and "Id" are separate cases because matching is exact. Idx is parsed
					// to an int and has no part in the dictionary key.
					case "Idx":
						itemData.Idx = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "Award":
						itemData.Award = ConvertType.ToArrayString(strSourceArray[i]);
						break;
					case "DiamondId":
						itemData.DiamondId = strSourceArray[i];
						break;
					case "Type":
						itemData.Type = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "BackGround":
						itemData.BackGround = ConvertType.ToInt(strSourceArray[i]);
						break;

					}
					
				}
				mRet[itemData.Id] = itemData;
			}
			
			return mRet;
		}
	}
}
