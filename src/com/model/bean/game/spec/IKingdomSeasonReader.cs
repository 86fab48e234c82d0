/*
 * Parses a tab-separated table into IKingdomSeason objects keyed by Id. After three discarded
 * lines, the header names get their first letter upper-cased and select which field each cell
 * feeds. Every row until a blank line or the end of the stream yields one object, with cells
 * converted to int, long, float arrays or string arrays, or kept as text.
 */
using System.Collections.Generic;
using System.IO;

namespace com.model.bean.game.spec
{
    public class IKingdomSeasonReader
    {
        private static Dictionary<string, int> m_columnDic;

        private static readonly char[] m_splitChars = {'\t'};

        public static Dictionary<string, object> Reader(StreamReader sr)
        {
            var dataDic = new Dictionary<string, object>();
            sr.ReadLine();
            sr.ReadLine();
            sr.ReadLine();
            // Names here must match the case labels after only their first character is
            // upper-cased.
            var columnLine = sr.ReadLine();
            var columns = columnLine.Split(m_splitChars);
            for (var i = 0; i < columns.Length; i++)
            {
                if (string.IsNullOrEmpty(columns[i]))
                    continue;
                columns[i] = columns[i].Substring(0, 1).ToUpperInvariant() + columns[i].Substring(1);
            }
            // A line holding only tabs is not empty, so it does not end the loop and is parsed as
            // a row.
            for (var dataLine = sr.ReadLine(); !string.IsNullOrEmpty(dataLine); dataLine = sr.ReadLine())
            {
                var datas = dataLine.Split(m_splitChars);
                var sp = new IKingdomSeason();
                for (var i = 0; i < columns.Length; i++)
                {
                    switch (columns[i])
                    {
                        case "Id":
                            sp.Id = datas[i];
                            break;
                        case "MaxPeople":
                            sp.MaxPeople = ConvertType.ToInt(datas[i]);
                            break;
                        case "LvLimit":
                            sp.LvLimit = ConvertType.ToInt(datas[i]);
                            break;
                        case "FightLimit":
                            sp.FightLimit = ConvertType.ToInt(datas[i]);
                            break;
                        case "ApplyDay": 
                            sp.ApplyDay = ConvertType.ToInt(datas[i]);
                            break;
                        // Season is a string array, while the four columns above it are single
                        // ints.
                        case "Season": 
                            sp.Season = ConvertType.ToArrayString(datas[i]);
                            break;
                        // MatchingTime, FightStarTime and FightEndTime keep the raw cell text;
                        // this reader does no time parsing.
                        case "MatchingTime":
                            sp.MatchingTime = datas[i]; 
                            break;
                        case "FightStarTime":
                            sp.FightStarTime = datas[i];
                            break;
                        case "FightEndTime":
                            sp.FightEndTime = datas[i];
                            break;
                        case "KingPropertyCoefficient":
                            sp.KingPropertyCoefficient = ConvertType.ToArrayFloat(datas[i]);
                            break;
                        // SeasonPoint is the only column converted to long here; Win and Lose are
                        // ints.
                        case "SeasonPoint":
                            sp.SeasonPoint = ConvertType.ToLong(datas[i]);
                            break;
                        case "Win":
                            sp.Win = ConvertType.ToInt(datas[i]);
                            break;
                        case "Lose":
                            sp.Lose = ConvertType.ToInt(datas[i]);
                            break;
                    }

                }
                // Duplicate Ids keep the last row.
                dataDic[sp.Id] = sp;
            }

            return dataDic;
        }
    }
}
