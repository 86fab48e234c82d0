/*
 * Parses a tab-separated table into IKingSuit objects keyed by their Id text. After three
 * discarded lines, the header names are capitalized on their first letter and matched against the
 * switch labels. Each row until a blank line or the end of the stream becomes one object.
 */
using System.Collections.Generic;
using System.IO;

namespace com.model.bean.game.spec
{
    public class IKingSuitReader
    {
        private static Dictionary<string, int> m_columnDic;

        private static readonly char[] m_splitChars = {'\t'};

        public static Dictionary<string, object> Reader(StreamReader sr)
        {
            var dataDic = new Dictionary<string, object>();
            sr.ReadLine();
            sr.ReadLine();
            sr.ReadLine();
            // The header decides which field each cell feeds, so columns may be reordered in the
            // file. Only the names must match after first-letter capitalizing.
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
                // Empty cells stay in the split result: a row of 7, an empty cell and 2.5,
                // separated by tabs, gives three cells, and the empty middle cell reaches
                // ConvertType as an empty string.
                var datas = dataLine.Split(m_splitChars);
                var sp = new IKingSuit();
                for (var i = 0; i < columns.Length; i++)
                {
                    switch (columns[i])
                    {
                        case "Id":
                            sp.Id = datas[i];
                            break;
                        // SuitFormula and SkillIdList become string arrays, and the four property
                        // columns become float arrays.
                        case "SuitFormula":
                            sp.SuitFormula = ConvertType.ToArrayString(datas[i]);
                            break;
                        case "GiftProperty":
                            sp.GiftProperty = ConvertType.ToArrayFloat(datas[i]);
                            break;
                        case "GiftExtend":
                            sp.GiftExtend = ConvertType.ToArrayFloat(datas[i]);
                            break;
                        case "KingProperty": 
                            sp.KingProperty = ConvertType.ToArrayFloat(datas[i]);
                            break;
                        case "KingExtend":
                            sp.KingExtend = ConvertType.ToArrayFloat(datas[i]);
                            break;
                        case "SkillIdList": 
                            sp.SkillIdList = ConvertType.ToArrayString(datas[i]);
                            break;
                    }

                }
                // Stored under Id only after every column of the row has been applied, so Id may
                // sit in any column.
                dataDic[sp.Id] = sp;
            }

            return dataDic;
        }
    }
}
