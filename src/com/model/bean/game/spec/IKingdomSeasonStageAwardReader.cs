/*
 * Loads a tab-separated table into IKingdomSeasonStageAward objects keyed by Id. It discards three
 * lines, takes the fourth as the header with first letters upper-cased, and fills one object per
 * following row until a blank line or the end of the stream.
 */
using System.Collections.Generic;
using System.IO;

namespace com.model.bean.game.spec
{
    public class IKingdomSeasonStageAwardReader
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
            // Only null or an empty string stops the loop.
            for (var dataLine = sr.ReadLine(); !string.IsNullOrEmpty(dataLine); dataLine = sr.ReadLine())
            {
                // Each row gets a fresh object, so a column absent from the header leaves that
                // field at whatever IKingdomSeasonStageAward starts with.
                var datas = dataLine.Split(m_splitChars);
                var sp = new IKingdomSeasonStageAward();
                for (var i = 0; i < columns.Length; i++)
                {
                    switch (columns[i])
                    {
                        case "Id":
                            sp.Id = datas[i];
                            break;
                        // The four award columns each become a separate string array, and BetOnNum
                        // is the only int.
                        case "WinAward":
                            sp.WinAward = ConvertType.ToArrayString(datas[i]);
                            break;
                        case "LoseAward": 
                            sp.LoseAward = ConvertType.ToArrayString(datas[i]);
                            break;
                        case "BetOnWinAward": 
                            sp.BetOnWinAward = ConvertType.ToArrayString(datas[i]);
                            break;
                        case "BetOnLoseAward":
                            sp.BetOnLoseAward = ConvertType.ToArrayString(datas[i]); 
                            break;
                        case "BetOnNum": 
                            sp.BetOnNum = ConvertType.ToInt(datas[i]);
                            break;
                    }

                }
                // Overwrites any entry with the same Id, so the last row wins.
                dataDic[sp.Id] = sp;
            }

            return dataDic;
        }
    }
}
