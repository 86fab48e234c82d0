/*
 * Builds IHotel objects keyed by Id from a tab-separated stream. Three lines are discarded, the
 * fourth is the header with first letters upper-cased, and each following line fills one object
 * until a blank line or the end of the stream.
 */
using System.Collections.Generic;
using System.IO;

namespace com.model.bean.game.spec
{
    public class IHotelReader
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
            // Splitting gives one slot per column. A header of id, drawOncePrice and a trailing
            // tab yields three entries, and the last one is empty and never matched.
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
                var sp = new IHotel();
                for (var i = 0; i < columns.Length; i++)
                {
                    switch (columns[i])
                    {
                        case "Id":
                            sp.Id = datas[i];
                            break;
                        // DrawOncePrice and DrawTenPrice are int arrays, while GiftPrice and
                        // GoldTenPrice are single ints.
                        case "DrawOncePrice":
                            sp.DrawOncePrice = ConvertType.ToArrayInt(datas[i]);
                            break;
                        case "DrawTenPrice":
                            sp.DrawTenPrice = ConvertType.ToArrayInt(datas[i]);
                            break;
                        case "GiftPrice": 
                            sp.GiftPrice = ConvertType.ToInt(datas[i]);
                            break;
                        case "GoldTenPrice": 
                            sp.GoldTenPrice = ConvertType.ToInt(datas[i]);
                            break;
                    }

                }
                // On a duplicate Id the last row wins, because the indexer overwrites.
                dataDic[sp.Id] = sp;
            }

            return dataDic;
        }
    }
}
