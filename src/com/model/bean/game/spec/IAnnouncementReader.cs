using System.Collections.Generic;
using System.IO;

namespace com.model.bean.game.spec {
	public class IAnnouncementReader {
		private static readonly char[] m_splitChars = new char[] { '\t' };
		
		/// <summary>
		/// Loads announcement rows from a tab-separated stream into a map keyed by Id. The fourth
		/// line is the column header, and data rows are read until an empty line or the end of the
		/// stream.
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
				IAnnouncement info = new IAnnouncement();
				// Cells are matched to fields by column position, so a header "firstInit" in the
				// fourth column fills FirstInit from the fourth cell of each row. Unknown columns
				// fall to default and are ignored.
				for (int j = 0; j < fields.Length; j++) {
					switch (fields [j]) {
					case "Id" : 
						info.Id = strings [j];
						break;
					case "Title" : 
						info.Title = strings [j];
						break;
					case "Content" : 
						info.Content = strings [j];
						break;
					case "FirstInit" : 
						info.FirstInit = ConvertType.ToInt (strings [j]);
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
