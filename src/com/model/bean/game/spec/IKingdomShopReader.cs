/*
 * Reads a tab-separated table with the same five columns as the hero soul shop reader into
 * IKingdomShop objects keyed by Id. The steps are the same: three skipped lines, a
 * first-letter-capitalized header, then one object per row until a blank line or the end of the
 * stream.
 */
using System.Collections.Generic;
using System.IO;

namespace com.model.bean.game.spec
{
    public class IKingdomShopReader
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
                // "propNum" becomes "PropNum" and matches, while "propnum" becomes "Propnum" and
                // its cells are ignored.
                columns[i] = columns[i].Substring(0, 1).ToUpperInvariant() + columns[i].Substring(1);
            }
            for (var dataLine = sr.ReadLine(); !string.IsNullOrEmpty(dataLine); dataLine = sr.ReadLine())
            {
                var datas = dataLine.Split(m_splitChars);
                var sp = new IKingdomShop();
                for (var i = 0; i < columns.Length; i++)
                {
                    switch (columns[i])
                    {
                        case "Id":
                            sp.Id = datas[i];
                            break;
                        // PropId keeps the raw text, while the other three non-Id columns are
                        // ints.
                        case "PropId":
                            sp.PropId = datas[i];
                            break;
                        case "PropNum":
                            sp.PropNum = ConvertType.ToInt(datas[i]);
                            break;
                        case "DrawPrice":
                            sp.DrawPrice = ConvertType.ToInt(datas[i]);
                            break;
                        case "RefreshPrice":
                            sp.RefreshPrice = ConvertType.ToInt(datas[i]);
                            break;
                    }

                }
                // A repeated Id overwrites the earlier entry.
                dataDic[sp.Id] = sp;
            }

            return dataDic;
        }
    }
}
