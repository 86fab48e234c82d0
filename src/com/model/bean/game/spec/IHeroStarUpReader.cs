/*
 * Reads a tab-separated table into IHeroStarUp objects keyed by their Id text. After three
 * discarded lines, the header is read and the first letter of each name is upper-cased. Every
 * following non-empty line is split on tabs, and its cells are assigned to the fields named by the
 * matching header columns.
 */
using System.Collections.Generic;
using System.IO;

namespace com.model.bean.game.spec
{
    public class IHeroStarUpReader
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
            // An empty line ends the table just as the end of the stream does: ReadLine returns
            // null at the end, and IsNullOrEmpty covers both cases.
            for (var dataLine = sr.ReadLine(); !string.IsNullOrEmpty(dataLine); dataLine = sr.ReadLine())
            {
                var datas = dataLine.Split(m_splitChars);
                var sp = new IHeroStarUp();
                for (var i = 0; i < columns.Length; i++)
                {
                    switch (columns[i])
                    {
                        case "Id":
                            sp.Id = datas[i];
                            break;
                        // StarUpProp is parsed as a string array, while EveryUp and TotalUp are
                        // floats. Cells in columns not listed here are never read.
                        case "StarUpProp": 
                            sp.StarUpProp = ConvertType.ToArrayString(datas[i]); 
                            break;
                        case "ChipNum": 
                            sp.ChipNum = ConvertType.ToInt(datas[i]); 
                            break;
                        case "Gold": 
                            sp.Gold = ConvertType.ToInt(datas[i]); 
                            break;
                        case "EveryUp": 
                            sp.EveryUp = ConvertType.ToFloat(datas[i]); 
                            break;
                        case "TotalUp": 
                            sp.TotalUp = ConvertType.ToFloat(datas[i]); 
                            break;
                    }

                }
                // Keys are the raw Id strings compared exactly, so " 5" and "5" would be separate
                // entries.
                dataDic[sp.Id] = sp;
            }

            return dataDic;
        }
    }
}
