/*
 * Builds IKingdomSeasonRankingAward objects keyed by Id from a tab-separated stream. It skips
 * three lines, reads the header with first letters upper-cased, and fills one object per row from
 * the Id, WinAward and Title columns until a blank line or the end of the stream.
 */
using System.Collections.Generic;
using System.IO;

namespace com.model.bean.game.spec
{
    public class IKingdomSeasonRankingAwardReader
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
            // Parsing ends at the first blank line.
            for (var dataLine = sr.ReadLine(); !string.IsNullOrEmpty(dataLine); dataLine = sr.ReadLine())
            {
                var datas = dataLine.Split(m_splitChars);
                var sp = new IKingdomSeasonRankingAward();
                for (var i = 0; i < columns.Length; i++)
                {
                    switch (columns[i])
                    {
                        case "Id":
                            sp.Id = datas[i];
                            break;
                        // WinAward becomes a string array through ConvertType, while Title is kept
                        // as the raw cell text.
                        case "WinAward":
                            sp.WinAward = ConvertType.ToArrayString(datas[i]);
                            break;
                        case "Title": 
                            sp.Title = datas[i];
                            break;
                    }

                }
                // Later rows with the same Id replace earlier ones.
                dataDic[sp.Id] = sp;
            }

            return dataDic;
        }
    }
}
