/*
 * Loads a tab-separated table into IHeroSoulShop objects keyed by Id. It uses the same layout as
 * the other readers here: three skipped lines, a header whose names get their first letter
 * upper-cased, then one object per row until a blank line or the end of the stream.
 */
using System.Collections.Generic;
using System.IO;

namespace com.model.bean.game.spec
{
    public class IHeroSoulShopReader
    {
        private static Dictionary<string, int> m_columnDic;

        private static readonly char[] m_splitChars = {'\t'};

        public static Dictionary<string, object> Reader(StreamReader sr)
        {
            var dataDic = new Dictionary<string, object>();
            sr.ReadLine();
            sr.ReadLine();
            sr.ReadLine();
            // The fourth line names the columns, and each data cell is later picked by its
            // position in this header.
            var columnLine = sr.ReadLine();
            var columns = columnLine.Split(m_splitChars);
            for (var i = 0; i < columns.Length; i++)
            {
                if (string.IsNullOrEmpty(columns[i]))
                    continue;
                columns[i] = columns[i].Substring(0, 1).ToUpperInvariant() + columns[i].Substring(1);
            }
            for (var dataLine = sr.ReadLine(); !string.IsNullOrEmpty(dataLine); dataLine = sr.ReadLine())
            {
                var datas = dataLine.Split(m_splitChars);
                var sp = new IHeroSoulShop();
                for (var i = 0; i < columns.Length; i++)
                {
                    switch (columns[i])
                    {
                        case "Id":
                            sp.Id = datas[i];
                            break;
                        // PropId is kept as raw text, unlike PropNum and the two price columns,
                        // which go through ConvertType.ToInt.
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
                // A repeated Id overwrites the earlier entry, so only the last such row survives.
                dataDic[sp.Id] = sp;
            }

            return dataDic;
        }
    }
}
