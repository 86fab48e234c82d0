/*
 * Reads the wild-level table into IFoodWildLevel objects keyed by Id. The header row maps column
 * positions to properties. Each later row fills integers, single chances as floats, and paired id
 * and odds lists through ConvertType.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace com.model.bean.game.spec
{
	public class IFoodWildLevelReader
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
			// If the stream holds fewer than four lines, strDesc is null and Split throws
			// NullReferenceException before any row is read.
			string[] strProps = strDesc.Split(m_splitChars);
	
			for(int i=0; i<strProps.Length; i++)
			{
				if(string.IsNullOrEmpty(strProps[i])) continue;
				strProps[i] = strProps[i].Substring(0,1).ToUpperInvariant()+strProps[i].Substring(1);
			}
			for(string strLine=sr.ReadLine(); !string.IsNullOrEmpty(strLine); strLine=sr.ReadLine())
			{
				// Cells are split on tabs only, and an empty cell stays in place as "", which is
				// passed to ConvertType unchanged.
				string[] strSourceArray = strLine.Split(m_splitChars);
				IFoodWildLevel itemData = new IFoodWildLevel();
				for(int i=0; i<strProps.Length; i++)
				{
					switch(strProps[i])
					{
					case "Id":
						itemData.Id = strSourceArray[i];
						break;
					case "Attribute":
						itemData.Attribute = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "Layer":
						itemData.Layer = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "LayerType":
						itemData.LayerType = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "CarriageState":
						itemData.CarriageState = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "BubbleProbability":
						itemData.BubbleProbability = ConvertType.ToFloat(strSourceArray[i]);
						break;
					case "MonsterOdds":
						itemData.MonsterOdds = ConvertType.ToFloat(strSourceArray[i]);
						break;
					case "MonsterList":
						itemData.MonsterList = ConvertType.ToArrayString(strSourceArray[i]);
						break;
					case "MonsterAwardIdList":
						itemData.MonsterAwardIdList = ConvertType.ToArrayString(strSourceArray[i]);
						break;
					case "MonsterAwardOddsList":
						itemData.MonsterAwardOddsList = ConvertType.ToArrayFloat(strSourceArray[i]);
						break;
					case "BoxAwardIdList":
						itemData.BoxAwardIdList = ConvertType.ToArrayString(strSourceArray[i]);
						break;
					case "BoxAwardOddsList":
						itemData.BoxAwardOddsList = ConvertType.ToArrayFloat(strSourceArray[i]);
						break;

					}
					
				}
				// Each object is stored under the Id read from its own row, and a repeated Id
				// keeps only the last row.
				mRet[itemData.Id] = itemData;
			}
			
			return mRet;
		}
	}
}
