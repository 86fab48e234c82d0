/*
 * Loads a tab-separated table into IHotelOdd objects keyed by Id. It skips three lines, treats the
 * fourth as the header with first letters upper-cased, and fills one object per row until a blank
 * line or the end of the stream.
 */
using System.Collections.Generic;
using System.IO;

namespace com.model.bean.game.spec
{
    public class IHotelOddReader
    {
        private static Dictionary<string, int> m_columnDic;

        private static readonly char[] m_splitChars = {'\t'};

        public static Dictionary<string, object> Reader(StreamReader sr)
        {
            var dataDic = new Dictionary<string, object>();
            sr.ReadLine();
            sr.ReadLine();
            sr.ReadLine();
            var columnLine = sr.ReadLine();
            var columns = columnLine.Split(m_splitChars);
            for (var i = 0; i < columns.Length; i++)
            {
                if (string.IsNullOrEmpty(columns[i]))
                    continue;
                columns[i] = columns[i].Substring(0, 1).ToUpperInvariant() + columns[i].Substring(1);
            }
            // Each row gets a fresh IHotelOdd, so no values carry over between rows. A column
            // missing from the header simply leaves its field unassigned.
            for (var dataLine = sr.ReadLine(); !string.IsNullOrEmpty(dataLine); dataLine = sr.ReadLine())
            {
                var datas = dataLine.Split(m_splitChars);
                var sp = new IHotelOdd();
                for (var i = 0; i < columns.Length; i++)
                {
                    switch (columns[i])
                    {
                        case "Id":
                            sp.Id = datas[i];
                            break;
                        // Pool and NumList become string arrays and Odds becomes a float array,
                        // each parsed on its own from its own cell.
                        case "Pool":
                            sp.Pool = ConvertType.ToArrayString(datas[i]);
                            break;
                        case "Odds":
                            sp.Odds = ConvertType.ToArrayFloat(datas[i]);
                            break;
                        case "NumList":
                            sp.NumList = ConvertType.ToArrayString(datas[i]);
                            break;
                    }

                }
                // A later row with the same Id replaces the earlier one.
                dataDic[sp.Id] = sp;
            }

            return dataDic;
        }
    }
}
