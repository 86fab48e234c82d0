/*
 * Parses a tab-separated table from the stream into IGuardian items keyed by their Id. The first
 * three lines are read and dropped, the fourth is a header whose cell names decide which item
 * field each column fills, and each later line becomes one item until an empty line or the end of
 * the stream. Entries are stored as object, so callers cast them back to IGuardian.
 */
namespace com.model.bean.game.spec
{

	using System;
	using System.Collections.Generic;
	using System.IO;

	public class IGuardianReader
	{
		/// <summary>
		/// Holds only the tab character and is reused by every Split call, so cells are cut on tabs
		/// alone and commas or spaces stay inside a cell.
		/// </summary>
		private static readonly char[] m_splitChars = { '\t' };
		
		public static Dictionary<string, object> Reader(StreamReader sr)
		{
			Dictionary<string, object> source = new Dictionary<string, object>();
			string str = sr.ReadLine();
			string str2 = sr.ReadLine();
			string str3 = sr.ReadLine();
			string str4 = sr.ReadLine();
			// The stream must hold at least four lines; if it ends sooner, str4 is null and Split
			// throws.
			string[] strArray = str4.Split(m_splitChars);
			for (int i = 0; i < strArray.Length; i++)
			{
				if (string.IsNullOrEmpty(strArray[i]))
				{
					continue;
				}
				// Uppercases only the first character, so a header "timeLimit" matches the
				// "TimeLimit" case below. Empty cells are skipped first because Substring(0, 1)
				// would throw on them.
				strArray[i] = strArray[i].Substring(0, 1).ToUpperInvariant() + strArray[i].Substring(1);
			}
			string str5 = sr.ReadLine();
			while (!string.IsNullOrEmpty(str5)) 
			{
				string[] strArray2 = str5.Split(m_splitChars);
				IGuardian item = new IGuardian();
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
					case "Prefab":
						item.Prefab = strArray2[i];
						break;
					case "Animation":
						item.Animation = strArray2[i];
						break;
					case "AttackEffect1":
						item.AttackEffect1 = ConvertType.ToArrayString(strArray2[i]);
						break;
					case "AttackEffect2":
						item.AttackEffect2 = ConvertType.ToArrayString(strArray2[i]);
						break;
					case "TimeLimit":
						item.TimeLimit = ConvertType.ToInt(strArray2[i]);
						break;
					case "TimeStartAI":
						item.TimeStartAI = ConvertType.ToInt(strArray2[i]);
						break;
					case "SkillInterval":
						item.SkillInterval = ConvertType.ToArrayInt(strArray2[i]);
						break;
					case "SkillList":
						item.SkillList = ConvertType.ToArrayString(strArray2[i]);
						break;
					case "AttackSpeed":
						item.AttackSpeed = ConvertType.ToFloat(strArray2[i]);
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
