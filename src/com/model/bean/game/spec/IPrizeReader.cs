/*
 * Reads a tab-separated prize table into IPrize records keyed by Id, after four header lines whose
 * last one names the columns. Level uses ConvertType.ToInt, Prize uses ConvertType.ToArrayInt,
 * Example uses ConvertType.ToArray2Int, and AwardList uses ConvertType.ToArrayString. Rows are
 * read until an empty line or end of stream.
 */
namespace com.model.bean.game.spec
{
    #region

    using System;
    using System.Collections.Generic;
    using System.IO;

    #endregion

    public class IPrizeReader
    {
        #region Static Fields
        
        //name IPrize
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
            
            String[] fileds = line4.Split(m_splitChars);

            for (int i = 0; i < fileds.Length; i++)
            {
                if (string.IsNullOrEmpty(fileds[i]))
                    continue;

                // Header "awardList" becomes "AwardList" and matches; an empty header cell stays
                // empty, and its column is skipped.
                fileds[i] = fileds[i].Substring(0, 1).ToUpperInvariant() + fileds[i].Substring(1);
            }

            for (String line = sr.ReadLine(); !String.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                String[] data = line.Split(m_splitChars);
                var tData = new IPrize();
                for (int i = 0; i < fileds.Length; i++)
                {
                    switch(fileds[i])
                    {
                  		case "Id":
                            tData.Id = data [i];
                            break;
                  		case "Level":
                            tData.Level = ConvertType.ToInt (data [i]);
                            break;
                  		case "Prize":
                            tData.Prize = ConvertType.ToArrayInt (data [i]);
                            break;
                  		case "Example":
                            // Example is the only column in this table converted with ToArray2Int,
                            // while Prize uses ToArrayInt, so swapping their header names would
                            // hand each cell to the other converter.
                            tData.Example = ConvertType.ToArray2Int (data [i]);
                            break;
                  		case "AwardList":
                            tData.AwardList = ConvertType.ToArrayString (data [i]);
                            break;
                    }
                }
                // The last row with a given Id is the one kept.
                result[tData.Id] = tData;
            }
            return result;
        }
        #endregion
    }
}
