/*
 * Loads a tab-separated table into IKingdom objects keyed by their Id text. Three leading lines
 * are skipped, and the fourth supplies the column names, whose first letter is upper-cased so they
 * match the case labels. Each later line is split on tabs and converted cell by cell through
 * ConvertType, until a blank line or the end of the stream.
 */
using System.Collections.Generic;
using System.IO;

namespace com.model.bean.game.spec
{
    public class IKingdomReader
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
                // "timeStartAI" becomes "TimeStartAI" and matches, but "timeStartAi" becomes
                // "TimeStartAi" and is ignored, because the switch compares strings
                // case-sensitively.
                columns[i] = columns[i].Substring(0, 1).ToUpperInvariant() + columns[i].Substring(1);
            }
            for (var dataLine = sr.ReadLine(); !string.IsNullOrEmpty(dataLine); dataLine = sr.ReadLine())
            {
                // A row must have at least as many cells as the highest matched column index;
                // otherwise reading that cell throws.
                var datas = dataLine.Split(m_splitChars);
                var sp = new IKingdom();
                for (var i = 0; i < columns.Length; i++)
                {
                    switch (columns[i])
                    {
                        case "Id":
                            sp.Id = datas[i];
                            break;
                        // Icon and Animation are stored as raw text with no conversion.
                        case "Icon":
                            sp.Icon = datas[i];
                            break;
                        case "MaxLevel":
                            sp.MaxLevel = ConvertType.ToInt(datas[i]);
                            break;
                        case "ExtendProperty":
                            sp.ExtendProperty = ConvertType.ToArrayFloat(datas[i]);
                            break;
                        case "Face": 
                            sp.Face = ConvertType.ToArrayString(datas[i]);
                            break;
                        case "SkillIdList": 
                            sp.SkillIdList = ConvertType.ToArrayString(datas[i]);
                            break;
                        case "Equip": 
                            sp.Equip = ConvertType.ToArrayString(datas[i]);
                            break;
                        case "Animation": 
                            sp.Animation = datas[i];
                            break;
                        // AttackEffect1 and AttackEffect2 come from separate columns into separate
                        // string arrays.
                        case "AttackEffect1":
                            sp.AttackEffect1 = ConvertType.ToArrayString(datas[i]);
                            break;
                        case "AttackEffect2":
                            sp.AttackEffect2 = ConvertType.ToArrayString(datas[i]);
                            break;
                        case "TimeStartAI": 
                            sp.TimeStartAI = ConvertType.ToInt(datas[i]);
                            break;
                        case "TimeLimit":
                            sp.TimeLimit = ConvertType.ToInt(datas[i]);
                            break;
                        // SkillInterval is an int array, whereas AttackSpeed is a single float.
                        case "SkillInterval": 
                            sp.SkillInterval = ConvertType.ToArrayInt(datas[i]);
                            break;
                        case "AttackSpeed":
                            sp.AttackSpeed = ConvertType.ToFloat(datas[i]);
                            break;
                    }

                }
                // A repeated Id replaces the earlier IKingdom in the dictionary.
                dataDic[sp.Id] = sp;
            }

            // The result is empty when the header is followed directly by a blank line or by the
            // end of the stream.
            return dataDic;
        }
    }
}
