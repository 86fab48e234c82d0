/*
 * Turns a tab-separated table into a map of IActivityShop rows keyed by Id. Three leading lines
 * are read past and the fourth gives the column names. Every later line, up to the first empty one
 * or the end of the stream, becomes one object.
 */
using System.Collections.Generic;
using System.IO;

namespace com.model.bean.game.spec {
	public class IActivityShopReader {
		private static readonly char[] m_splitChars = new char[] { '\t' };
		
		public static Dictionary<string, object> Reader(StreamReader sr) {
			Dictionary<string, object> dataMap = new Dictionary<string, object>();
			string l = sr.ReadLine();
			string r = sr.ReadLine();
			string typeLine = sr.ReadLine();
			string line = sr.ReadLine();
			// Only the first letter of each column name is upper-cased, so "propNum" becomes
			// "PropNum" and matches the cases below. Empty names are skipped because Substring(0,
			// 1) would throw on them.
			string[] fields = line.Split(m_splitChars);
			for(int j = 0; j < fields.Length; j++) {
				if(string.IsNullOrEmpty(fields[j])) continue;
				fields[j] = fields[j].Substring(0, 1).ToUpperInvariant() + fields[j].Substring(1);
			}
			for(string vLine = sr.ReadLine(); !string.IsNullOrEmpty(vLine); vLine = sr.ReadLine()) {
				string[] strings = vLine.Split(m_splitChars);
				IActivityShop info = new IActivityShop();
				for (int j = 0; j < fields.Length; j++) {
					switch (fields [j]) {
					case "Id" : 
						info.Id = strings [j];
						break;
					case "PropId" : 
						info.PropId = strings [j];
						break;
					case "PropNum" : 
						info.PropNum = (ConvertType.ToInt (strings [j]));
						break;
					case "DrawPrice" : 
						info.DrawPrice = (ConvertType.ToInt (strings [j]));
						break;
					case "RefreshPrice" : 
						info.RefreshPrice = (ConvertType.ToInt (strings [j]));
						break;
					default : break;
					}
				}
				// A later row with the same Id replaces the earlier one.
				dataMap[info.Id] = info;
			}
			return dataMap;
		}
	}
}
