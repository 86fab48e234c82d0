using System.Collections.Generic;
using System.IO;

namespace com.model.bean.game.spec {
	public class IArenaAwardReader {
		private static readonly char[] m_splitChars = new char[] { '\t' };
		
		/// <summary>
		/// Builds a map from Id to IArenaAward out of a tab-separated stream whose fourth line
		/// names the columns. Each following non-empty line becomes one award.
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
				string[] strings = vLine.Split(m_splitChars);
				IArenaAward info = new IArenaAward();
				for (int j = 0; j < fields.Length; j++) {
					switch (fields [j]) {
					case "Id" : 
						info.Id = strings [j];
						break;
					case "AwardIdList" : 
						// AwardIdList is the only column turned into an array, through
						// ConvertType.ToArrayString. Id is stored as raw text.
						info.AwardIdList = ConvertType.ToArrayString (strings [j]);
						break;
					default : break;
					}
				}
				// Rows that share an Id overwrite earlier ones, so the last such row wins.
				dataMap[info.Id] = info;
			}
			return dataMap;
		}
	}
}
