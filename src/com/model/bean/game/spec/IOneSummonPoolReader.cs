/*
 * Reads a two-column table, Id and HeroList, from a tab-separated stream and returns one
 * IOneSummonPool per row, keyed by Id, with HeroList converted by ConvertType.ToArrayString. The
 * four header lines are read first. The fourth gives the column order, so the two columns may
 * appear in either order.
 */
namespace com.model.bean.game.spec
{
    #region

    using System;
    using System.Collections.Generic;
    using System.IO;

    #endregion

    public class IOneSummonPoolReader
    {
        #region Static Fields
        
        //name IOneSummonPool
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

                // Only the first letter is normalised, so "heroList" matches but "HEROLIST" does
                // not.
                fileds[i] = fileds[i].Substring(0, 1).ToUpperInvariant() + fileds[i].Substring(1);
            }

            for (String line = sr.ReadLine(); !String.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                String[] data = line.Split(m_splitChars);
                var tData = new IOneSummonPool();
                for (int i = 0; i < fileds.Length; i++)
                {
                    switch(fileds[i])
                    {
                  		case "Id":
                            tData.Id = data [i];
                            break;
                  		case "HeroList":
                            tData.HeroList = ConvertType.ToArrayString (data [i]);
                            break;
                    }
                }
                // A repeated Id overwrites the earlier entry instead of throwing, because the
                // indexer is used rather than Add.
                result[tData.Id] = tData;
            }
            return result;
        }
        #endregion
    }
}
