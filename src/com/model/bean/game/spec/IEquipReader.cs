/*
 * Loads the equipment table, the widest in this set, into IEquip objects keyed by Id. Reader reads
 * past three rows, normalises the header names, then builds one IEquip per data line. Each cell
 * passes through the ConvertType helper that fits the column, which may be an integer, a float, or
 * a one- or two-level array. Plain strings are stored as they are.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace com.model.bean.game.spec
{
	public class IEquipReader
	{
		private static Dictionary<string,int> m_columnIndexes;
		private static readonly char[] m_splitChars = new char[]{'\t'};
		
		public static Dictionary<string, object> Reader(System.IO.StreamReader sr)
		{
			Dictionary<string, object> mRet = new Dictionary<string, object>();
			// Each ReadLine advances the stream, so these three reads must come first to leave the
			// column-name row next.
			string strNames = sr.ReadLine();
			string strTypes = sr.ReadLine();
			//can ignore row
			string strFormat = sr.ReadLine();
			
			string strDesc = sr.ReadLine();
			// The header keeps its column positions, and a cell at index i names the property
			// filled from cell i of every data row.
			string[] strProps = strDesc.Split(m_splitChars);
	
			for(int i=0; i<strProps.Length; i++)
			{
				if(string.IsNullOrEmpty(strProps[i])) continue;
				strProps[i] = strProps[i].Substring(0,1).ToUpperInvariant()+strProps[i].Substring(1);
			}
			// ReadLine returns null at the end of the stream, and IsNullOrEmpty also stops at a
			// blank line. Any rows after the first blank line are therefore never read.
			for(string strLine=sr.ReadLine(); !string.IsNullOrEmpty(strLine); strLine=sr.ReadLine())
			{
				string[] strSourceArray = strLine.Split(m_splitChars);
				IEquip itemData = new IEquip();
				// The loop runs over header cells, not row cells. A row with fewer tab-separated
				// cells than the header throws IndexOutOfRangeException, while extra trailing
				// cells are ignored.
				for(int i=0; i<strProps.Length; i++)
				{
					// Matching is exact and case-sensitive after the first-letter change, so a
					// header must spell "QualityPriceIncreae" as written here. Columns that match
					// no case leave that property as a new IEquip has it.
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
					case "Star":
						itemData.Star = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "GiftList":
						itemData.GiftList = ConvertType.ToArrayString(strSourceArray[i]);
						break;
					case "BattleProperty":
						itemData.BattleProperty = ConvertType.ToArrayFloat(strSourceArray[i]);
						break;
					case "BattleIncrease":
						itemData.BattleIncrease = ConvertType.ToArrayFloat(strSourceArray[i]);
						break;
					case "BattleIncreaseTen":
						itemData.BattleIncreaseTen = ConvertType.ToArrayFloat(strSourceArray[i]);
						break;
					case "QualityNeeds":
						itemData.QualityNeeds = ConvertType.ToArray2String(strSourceArray[i]);
						break;
					case "StarUpNeeds":
						itemData.StarUpNeeds = ConvertType.ToArray2String(strSourceArray[i]);
						break;
					case "StarUpBattleIncrease":
						itemData.StarUpBattleIncrease = ConvertType.ToArrayFloat(strSourceArray[i]);
						break;
					case "StarUpExtendIncrease":
						itemData.StarUpExtendIncrease = ConvertType.ToArrayFloat(strSourceArray[i]);
						break;
					case "QualityPrice":
						itemData.QualityPrice = ConvertType.ToArrayInt(strSourceArray[i]);
						break;
					case "QualityPriceIncreae":
						itemData.QualityPriceIncreae = ConvertType.ToArrayInt(strSourceArray[i]);
						break;
					case "StarUpPrice":
						itemData.StarUpPrice = ConvertType.ToArrayInt(strSourceArray[i]);
						break;
					case "StarUpPriceIncrease":
						itemData.StarUpPriceIncrease = ConvertType.ToArrayInt(strSourceArray[i]);
						break;
					case "ReinforcementUpMax":
						itemData.ReinforcementUpMax = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "Job":
						itemData.Job = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "ElementId":
						itemData.ElementId = ConvertType.ToArrayString(strSourceArray[i]);
						break;
					case "SuitId":
						itemData.SuitId = strSourceArray[i];
						break;
					case "NeedNum":
						itemData.NeedNum = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "EquipPrice":
						itemData.EquipPrice = ConvertType.ToArrayInt(strSourceArray[i]);
						break;
					case "ComposePrice":
						itemData.ComposePrice = ConvertType.ToArrayInt(strSourceArray[i]);
						break;
					case "DropEquipLevel":
						itemData.DropEquipLevel = ConvertType.ToArrayString(strSourceArray[i]);
						break;
					case "EquipType":
						itemData.EquipType = ConvertType.ToInt(strSourceArray[i]);
						break;

					}
					
				}
				// The indexer overwrites, so when two rows share an Id the later row is the one
				// kept.
				mRet[itemData.Id] = itemData;
			}
			
			return mRet;
		}
	}
}
