using System.Collections.Generic;
using System.IO;

namespace com.model.bean.game.spec {
	public class IArenaRobotRankReader {
		private static readonly char[] m_splitChars = new char[] { '\t' };
		
		/// <summary>
		/// Reads arena robot rank rows from a tab-separated stream into a map keyed by Id. After
		/// three lines are passed over, the fourth supplies column names. Each non-empty line after
		/// it fills one IArenaRobotRank by matching cells to names by position.
		/// </summary>
		public static Dictionary<string, object> Reader(StreamReader sr) {
			Dictionary<string, object> dataMap = new Dictionary<string, object>();
			string l = sr.ReadLine();
			string r = sr.ReadLine();
			string typeLine = sr.ReadLine();
			string line = sr.ReadLine();
			string[] fields = line.Split(m_splitChars);
			for(int j = 0; j < fields.Length; j++) {
				if(string.IsNullOrEmpty(fields[j])) continue;
				fields[j] = fields[j].Substring(0, 1).ToUpperInvariant() + fields[j].Substring(1);
			}
			for(string vLine = sr.ReadLine(); !string.IsNullOrEmpty(vLine); vLine = sr.ReadLine()) {
				// Each row needs at least as many cells as the header has columns, or strings[j]
				// runs past the end of the array.
				string[] strings = vLine.Split(m_splitChars);
				IArenaRobotRank info = new IArenaRobotRank();
				// Type, Lv1 and Lv2 go through ConvertType.ToInt, and HeroList and RandList
				// through ConvertType.ToArrayString. Id is kept as text.
				for (int j = 0; j < fields.Length; j++) {
					switch (fields [j]) {
					case "Id" : 
						info.Id = strings [j];
						break;
					case "Type" : 
						info.Type = ConvertType.ToInt (strings [j]);
						break;
					case "HeroList" : 
						info.HeroList = ConvertType.ToArrayString (strings [j]);
						break;
					case "Lv1" : 
						info.Lv1 = ConvertType.ToInt (strings [j]);
						break;
					case "Lv2" : 
						info.Lv2 = ConvertType.ToInt (strings [j]);
						break;
					case "RandList" : 
						info.RandList = ConvertType.ToArrayString (strings [j]);
						break;
					default : break;
					}
				}
				dataMap[info.Id] = info;
			}
			return dataMap;
		}
	}
}
