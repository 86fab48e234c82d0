/*
 * Reads tab-separated rows into IGuardianTrain items keyed by Id. After three dropped lines, the
 * header names on the fourth line choose which columns fill Id, BuyDiamond and TrainAward. Rows
 * are read until an empty line or the end of the stream.
 */
namespace com.model.bean.game.spec
{

	using System;
	using System.Collections.Generic;
	using System.IO;

	public class IGuardianTrainReader
	{
		private static readonly char[] m_splitChars = { '\t' };
		
		public static Dictionary<string, object> Reader(StreamReader sr)
		{
			Dictionary<string, object> source = new Dictionary<string, object>();
			string str = sr.ReadLine();
			string str2 = sr.ReadLine();
			string str3 = sr.ReadLine();
			string str4 = sr.ReadLine();
			string[] strArray = str4.Split(m_splitChars);
			for (int i = 0; i < strArray.Length; i++)
			{
				if (string.IsNullOrEmpty(strArray[i]))
				{
					continue;
				}
				strArray[i] = strArray[i].Substring(0, 1).ToUpperInvariant() + strArray[i].Substring(1);
			}
			string str5 = sr.ReadLine();
			while (!string.IsNullOrEmpty(str5)) 
			{
				string[] strArray2 = str5.Split(m_splitChars);
				IGuardianTrain item = new IGuardianTrain();
				// Loops over header positions, not row cells. A row must reach every column whose
				// header matches a case below, or strArray2[i] throws; extra trailing cells are
				// ignored.
				for (int i = 0; i < strArray.Length; i++)
				{
					switch (strArray[i])
					{
					case "Id":
						item.Id = strArray2[i];
						break;
					case "BuyDiamond":
						item.BuyDiamond = ConvertType.ToArrayInt(strArray2[i]);
						break;
					case "TrainAward":
						item.TrainAward = ConvertType.ToArrayInt(strArray2[i]);
						break;
					}
				}
				source[item.Id] = item;
				str5 = sr.ReadLine();
			}
			return source;
		}
	}
}
