/*
 * Builds IPlayer records keyed by Id from a tab-separated player table on a stream. Reader reads
 * four header lines, takes the column names from the last one, then fills one IPlayer per row
 * until an empty line or end of stream. Exp1, Exp2, Power, RevenueNum and Cooldown are converted
 * with ConvertType.ToLong. Give and BattlePropertyAll are converted with ConvertType.ToArrayInt,
 * NewFunction stays as text, and the remaining numeric columns use ConvertType.ToInt.
 */
namespace com.model.bean.game.spec
{
    #region

    using System;
    using System.Collections.Generic;
    using System.IO;

    #endregion

    public class IPlayerReader
    {
        #region Static Fields
        
        //name IPlayer
        readonly static char[] m_splitChars = new char[] { '\t'};
        #endregion

        #region Methods

        public static Dictionary<String, Object> Reader(StreamReader sr)
        {
            var result = new Dictionary<String, Object>();
            
            String line1 = sr.ReadLine();//第一行
            String line2 = sr.ReadLine();//注释

            String line3 = sr.ReadLine();//服务器标记
            String line4 = sr.ReadLine();//字段
            
            // If fewer than four header lines are available, line4 is null and this split throws
            // NullReferenceException.
            String[] fileds = line4.Split(m_splitChars);

            for (int i = 0; i < fileds.Length; i++)
            {
                if (string.IsNullOrEmpty(fileds[i]))
                    continue;

                // "bagNum" becomes "BagNum"; the rest of the name is untouched, so matching stays
                // case-sensitive after the first letter.
                fileds[i] = fileds[i].Substring(0, 1).ToUpperInvariant() + fileds[i].Substring(1);
            }

            for (String line = sr.ReadLine(); !String.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                String[] data = line.Split(m_splitChars);
                var tData = new IPlayer();
                // Indexing data[i] by header position means each row must reach at least the last
                // recognised column, otherwise IndexOutOfRangeException is thrown; unknown headers
                // are skipped by the switch.
                for (int i = 0; i < fileds.Length; i++)
                {
                    switch(fileds[i])
                    {
                  		case "Id":
                            tData.Id = data [i];
                            break;
                  		case "Exp1":
                            tData.Exp1 = ConvertType.ToLong (data [i]);
                            break;
                  		case "Exp2":
                            tData.Exp2 = ConvertType.ToLong (data [i]);
                            break;
                  		case "Power":
                            tData.Power = ConvertType.ToLong (data [i]);
                            break;
                  		case "PowerUp":
                            tData.PowerUp = ConvertType.ToInt (data [i]);
                            break;
                  		case "ThreeSpace":
                            tData.ThreeSpace = ConvertType.ToInt (data [i]);
                            break;
                  		case "SixSpace":
                            tData.SixSpace = ConvertType.ToInt (data [i]);
                            break;
                  		case "NineSpace":
                            tData.NineSpace = ConvertType.ToInt (data [i]);
                            break;
                  		case "BuildingNum":
                            tData.BuildingNum = ConvertType.ToInt (data [i]);
                            break;
                  		case "DungeonNum":
                            tData.DungeonNum = ConvertType.ToInt (data [i]);
                            break;
                  		case "RevenueNum":
                            tData.RevenueNum = ConvertType.ToLong (data [i]);
                            break;
                  		case "BagNum":
                            tData.BagNum = ConvertType.ToInt (data [i]);
                            break;
                  		case "NewFunction":
                            tData.NewFunction = data [i];
                            break;
                  		case "FiredNum":
                            tData.FiredNum = ConvertType.ToInt (data [i]);
                            break;
                  		case "Give":
                            tData.Give = ConvertType.ToArrayInt (data [i]);
                            break;
                  		case "Cooldown":
                            tData.Cooldown = ConvertType.ToLong (data [i]);
                            break;
                  		case "BattlePropertyAll":
                            tData.BattlePropertyAll = ConvertType.ToArrayInt (data [i]);
                            break;
                    }
                }
                // A repeated Id replaces the earlier IPlayer.
                result[tData.Id] = tData;
            }
            return result;
        }
        #endregion
    }
}
