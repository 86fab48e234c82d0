/*
 * Reads a two-column table, Id and Num, from a tab-separated stream into IRebirthHeroDiamond
 * records keyed by Id, with Num converted by ConvertType.ToInt. Four header lines are read first,
 * and the fourth fixes which position each column occupies in every row.
 */
namespace com.model.bean.game.spec
{
    #region

    using System;
    using System.Collections.Generic;
    using System.IO;

    #endregion

    public class IRebirthHeroDiamondReader
    {
        #region Static Fields
        
        //name IRebirthHeroDiamond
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

                // "num" becomes "Num"; any other name matches no case, and its column is ignored.
                fileds[i] = fileds[i].Substring(0, 1).ToUpperInvariant() + fileds[i].Substring(1);
            }

            // Reading stops at the first blank line as well as at end of stream, so rows after a
            // blank line are not loaded.
            for (String line = sr.ReadLine(); !String.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                String[] data = line.Split(m_splitChars);
                var tData = new IRebirthHeroDiamond();
                for (int i = 0; i < fileds.Length; i++)
                {
                    switch(fileds[i])
                    {
                  		case "Id":
                            tData.Id = data [i];
                            break;
                  		case "Num":
                            tData.Num = ConvertType.ToInt (data [i]);
                            break;
                    }
                }
                // Duplicate Ids overwrite earlier rows.
                result[tData.Id] = tData;
            }
            return result;
        }
        #endregion
    }
}
