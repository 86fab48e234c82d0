/*
 * Loads rows of a tab-separated table into IFitness objects keyed by Id, each with a single float
 * multiplier. The first three lines are read past, and the fourth supplies the column names.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace com.model.bean.game.spec
{
	public class IFitnessReader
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
			// The for header reads the next line on every pass. Reading stops at a null line at
			// the end of input or at an empty line, so a table with no data rows returns an empty
			// dictionary.
			for(string strLine=sr.ReadLine(); !string.IsNullOrEmpty(strLine); strLine=sr.ReadLine())
			{
				string[] strSourceArray = strLine.Split(m_splitChars);
				IFitness itemData = new IFitness();
				for(int i=0; i<strProps.Length; i++)
				{
					switch(strProps[i])
					{
					case "Id":
						itemData.Id = strSourceArray[i];
						break;
					case "Multiple":
						itemData.Multiple = ConvertType.ToFloat(strSourceArray[i]);
						break;

					}
					
				}
				mRet[itemData.Id] = itemData;
			}
			
			return mRet;
		}
	}
}
