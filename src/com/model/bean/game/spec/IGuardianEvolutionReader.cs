using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace com.model.bean.game.spec
{
	/// <summary>
	/// Reads the guardian-evolution table into IGuardianEvolution objects keyed by Id, one per data
	/// line. Column names from the fourth line choose each cell's property and conversion, which
	/// may be an integer, an integer array, a string list or a two-level integer array.
	/// </summary>
	public class IGuardianEvolutionReader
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
				IGuardianEvolution itemData = new IGuardianEvolution();
				for(int i=0; i<strProps.Length; i++)
				{
					switch(strProps[i])
					{
					case "Id":
						itemData.Id = strSourceArray[i];
						break;
					case "EvolutionStage":
						itemData.EvolutionStage = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "Contribution":
						itemData.Contribution = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "PerAward":
						itemData.PerAward = ConvertType.ToArrayInt(strSourceArray[i]);
						break;
					case "NeedLevel":
						itemData.NeedLevel = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "Satiation":
						itemData.Satiation = ConvertType.ToInt(strSourceArray[i]);
						break;
					case "SatiationAwardList":
						itemData.SatiationAwardList = ConvertType.ToArrayString(strSourceArray[i]);
						break;
					case "NeedProperty":
						itemData.NeedProperty = ConvertType.ToArrayInt(strSourceArray[i]);
						break;
					// NeedRes is the only column in this reader parsed with ToArray2Int into a
					// two-level integer array.
					case "NeedRes":
						itemData.NeedRes = ConvertType.ToArray2Int(strSourceArray[i]);
						break;
					case "CommonResLimit":
						itemData.CommonResLimit = ConvertType.ToArrayInt(strSourceArray[i]);
						break;
					case "DiamondResLimit":
						itemData.DiamondResLimit = ConvertType.ToArrayInt(strSourceArray[i]);
						break;

					}
					
				}
				// Assignment through the indexer keeps the last row for any repeated Id instead of
				// throwing.
				mRet[itemData.Id] = itemData;
			}
			
			return mRet;
		}
	}
}
