/*
 * Reads a tab-separated table into IKingTitle objects keyed by Id. It drops three lines, uses the
 * fourth as a header with first letters upper-cased, and maps each following row's cells to fields
 * by column name until a blank line or the end of the stream.
 */
using System.Collections.Generic;
using System.IO;

namespace com.model.bean.game.spec
{
    public class IKingTitleReader
    {
        private static Dictionary<string, int> m_columnDic;

        private static readonly char[] m_splitChars = {'\t'};

        public static Dictionary<string, object> Reader(StreamReader sr)
        {
            var dataDic = new Dictionary<string, object>();
            sr.ReadLine();
            sr.ReadLine();
            sr.ReadLine();
            // The header is the fourth line. If the stream ends earlier, columnLine is null and
            // Split throws NullReferenceException.
            var columnLine = sr.ReadLine();
            var columns = columnLine.Split(m_splitChars);
            for (var i = 0; i < columns.Length; i++)
            {
                if (string.IsNullOrEmpty(columns[i]))
                    continue;
                columns[i] = columns[i].Substring(0, 1).ToUpperInvariant() + columns[i].Substring(1);
            }
            // Reading halts at the first empty line, even if more rows follow it.
            for (var dataLine = sr.ReadLine(); !string.IsNullOrEmpty(dataLine); dataLine = sr.ReadLine())
            {
                var datas = dataLine.Split(m_splitChars);
                var sp = new IKingTitle();
                for (var i = 0; i < columns.Length; i++)
                {
                    switch (columns[i])
                    {
                        case "Id":
                            sp.Id = datas[i];
                            break;
                        // Day is the only single-value column here; the other four non-Id columns
                        // are float arrays.
                        case "Day":
                            sp.Day = ConvertType.ToInt(datas[i]);
                            break;
                        case "GiftProperty":
                            sp.GiftProperty = ConvertType.ToArrayFloat(datas[i]);
                            break;
                        case "GiftExtend":
                            sp.GiftExtend = ConvertType.ToArrayFloat(datas[i]);
                            break;
                        case "ElementProperty": 
                            sp.ElementProperty = ConvertType.ToArrayFloat(datas[i]);
                            break;
                        case "KingProperty":
                            sp.KingProperty = ConvertType.ToArrayFloat(datas[i]);
                            break;
                    }

                }
                // Rows sharing an Id collapse to the last one read.
                dataDic[sp.Id] = sp;
            }

            return dataDic;
        }
    }
}
