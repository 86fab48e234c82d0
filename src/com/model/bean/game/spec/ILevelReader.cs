/*
 * Turns a tab-separated level table into ILevel objects keyed by their Id text. Reader discards
 * three lines, reads the header, and upper-cases the first letter of each column name so it
 * matches a case label. Each following line until a blank one or the end of the stream becomes one
 * ILevel, with cells routed by header position to ints, a long, floats, arrays or raw text.
 */
using System.Collections.Generic;
using System.IO;

namespace com.model.bean.game.spec
{
    public class ILevelReader
    {
        private static Dictionary<string, int> m_columnDic;

        private static readonly char[] m_splitChars = {'\t'};

        /// <summary>
        /// Returns a fresh dictionary of ILevel values typed as object. The header must be the
        /// fourth line, after three discarded lines.
        /// </summary>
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
            // Each iteration handles one row; the first empty line ends the table, even if more
            // rows follow.
            for (var dataLine = sr.ReadLine(); !string.IsNullOrEmpty(dataLine); dataLine = sr.ReadLine())
            {
                var datas = dataLine.Split(m_splitChars);
                var sp = new ILevel();
                for (var i = 0; i < columns.Length; i++)
                {
                    switch (columns[i])
                    {
                        // Id keys the result; Idx below is a separate int column and not the key.
                        case "Id":
                            sp.Id = datas[i];
                            break;
                        case "Layer":
                            sp.Layer = ConvertType.ToInt(datas[i]);
                            break;
                        case "Background":
                            sp.Background = datas[i];
                            break;
                        case "Type":
                            sp.Type = ConvertType.ToInt(datas[i]);
                            break;
                        case "ChallengeTimes":
                            sp.ChallengeTimes = ConvertType.ToInt(datas[i]);
                            break;
                        // SkyLevel is kept as raw text rather than converted, unlike most
                        // neighbouring columns.
                        case "SkyLevel":
                            sp.SkyLevel = datas[i]; 
                            break;
                        case "Difficulty":
                            sp.Difficulty = ConvertType.ToInt(datas[i]);
                            break;
                        case "Ap":
                            sp.Ap = ConvertType.ToInt(datas[i]);
                            break;
                        case "MaxHero":
                            sp.MaxHero = ConvertType.ToInt(datas[i]); 
                            break;
                        case "Idx":
                            sp.Idx = ConvertType.ToInt(datas[i]);
                            break;
                        case "UnlockLevel":
                            sp.UnlockLevel = ConvertType.ToArrayString(datas[i]);
                            break;
                        case "Medicine":
                            sp.Medicine = ConvertType.ToInt(datas[i]);
                            break;
                        // The label reads "Elemnent", so the header must use that exact spelling,
                        // apart from the case of its first letter, to fill this field.
                        case "Elemnent": 
                            sp.Elemnent = ConvertType.ToInt(datas[i]);
                            break;
                        case "Thumb":
                            sp.Thumb = ConvertType.ToInt(datas[i]);
                            break;
                        case "BossList": 
                            sp.BossList = ConvertType.ToArrayString(datas[i]);
                            break;
                        case "BubbleProbability": 
                            sp.BubbleProbability = ConvertType.ToFloat(datas[i]);
                            break;
                        // FuryTime is the only column converted to long in this table.
                        case "FuryTime": 
                            sp.FuryTime = ConvertType.ToLong(datas[i]);
                            break;
                        case "MaxAwardItem": 
                            sp.MaxAwardItem = ConvertType.ToInt(datas[i]);
                            break;
                        // NormalAwardList and NormalOddsList, and likewise the Special pair, come
                        // from separate cells and become a string array and a float array.
                        case "NormalAwardList":
                            sp.NormalAwardList = ConvertType.ToArrayString(datas[i]); 
                            break;
                        case "NormalOddsList": 
                            sp.NormalOddsList = ConvertType.ToArrayFloat(datas[i]);
                            break;
                        case "SpecialAwardList": 
                            sp.SpecialAwardList = ConvertType.ToArrayString(datas[i]);
                            break;
                        case "SpecialOddsList":
                            sp.SpecialOddsList = ConvertType.ToArrayFloat(datas[i]); 
                            break;
                        case "AwardList":
                            sp.AwardList = ConvertType.ToArrayString(datas[i]); 
                            break;
                        case "KingdomExp":
                            sp.KingdomExp = ConvertType.ToInt(datas[i]);
                            break;
                        case "HeroExp":
                            sp.HeroExp = ConvertType.ToInt(datas[i]); 
                            break;
                        // MinAwardGold and MaxAwardGold are read as two independent ints.
                        case "MinAwardGold":
                            sp.MinAwardGold = ConvertType.ToInt(datas[i]); 
                            break;
                        case "MaxAwardGold": 
                            sp.MaxAwardGold = ConvertType.ToInt(datas[i]);
                            break;
                        // DialogueList1 and DialogueList2 each come from their own column as
                        // string arrays.
                        case "DialogueList1": 
                            sp.DialogueList1 = ConvertType.ToArrayString(datas[i]); 
                            break;
                        case "DialogueList2":
                            sp.DialogueList2 = ConvertType.ToArrayString(datas[i]); 
                            break;
                    }

                }
                // Stored after all columns are applied. A repeated Id replaces the earlier ILevel,
                // so the last such row survives.
                dataDic[sp.Id] = sp;
            }

            // The dictionary is empty when no data line follows the header.
            return dataDic;
        }
    }
}
