/*
 * Builds a dictionary of IGuardianTech items keyed by Id from tab-separated text, using the fourth
 * line as a header that maps columns to fields and stopping at the first empty line or the end of
 * the stream. Apart from Id, Element goes through ConvertType.ToInt and the other recognised
 * columns through ConvertType.ToFloat.
 */
namespace com.model.bean.game.spec
{

	using System;
	using System.Collections.Generic;
	using System.IO;

	public class IGuardianTechReader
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
			// A blank line ends the table even if more rows follow it, so rows after a blank
			// separator are never read.
			while (!string.IsNullOrEmpty(str5)) 
			{
				string[] strArray2 = str5.Split(m_splitChars);
				IGuardianTech item = new IGuardianTech();
				for (int i = 0; i < strArray.Length; i++)
				{
					switch (strArray[i])
					{
					case "Id":
						item.Id = strArray2[i];
						break;
					case "Element":
						item.Element = ConvertType.ToInt(strArray2[i]);
						break;
					case "HeroProperty":
						item.HeroProperty = ConvertType.ToFloat(strArray2[i]);
						break;
					case "BuildingUpTime":
						item.BuildingUpTime = ConvertType.ToFloat(strArray2[i]);
						break;
					case "MonsterHp":
						item.MonsterHp = ConvertType.ToFloat(strArray2[i]);
						break;
					case "MonsterPower":
						item.MonsterPower = ConvertType.ToFloat(strArray2[i]);
						break;
					case "WarriorHp":
						item.WarriorHp = ConvertType.ToFloat(strArray2[i]);
						break;
					case "MonsterDefend":
						item.MonsterDefend = ConvertType.ToFloat(strArray2[i]);
						break;
					case "PriestCure":
						item.PriestCure = ConvertType.ToFloat(strArray2[i]);
						break;
					}
				}
				// Uses indexer assignment, not Add, so a repeated Id replaces the earlier row's
				// item instead of throwing.
				source[item.Id] = item;
				str5 = sr.ReadLine();
			}
			return source;
		}
	}
}
