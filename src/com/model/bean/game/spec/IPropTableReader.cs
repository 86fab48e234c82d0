/*
 * Loads a tab-separated IPropTable table from a stream into a dictionary keyed by Id, after
 * reading four header lines whose last one names the columns. Each row yields one IPropTable, with
 * AwardId as raw text, Probability converted via ConvertType.ToFloat and Num via
 * ConvertType.ToInt.
 */
namespace com.model.bean.game.spec
{
    #region

    using System;
    using System.Collections.Generic;
    using System.IO;

    #endregion

    public class IPropTableReader
    {
        #region Static Fields
        
        //name IPropTable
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

                // "probability" becomes "Probability"; names that differ beyond the first letter,
                // such as "PROBABILITY", match no case and are ignored.
                fileds[i] = fileds[i].Substring(0, 1).ToUpperInvariant() + fileds[i].Substring(1);
            }

            for (String line = sr.ReadLine(); !String.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                String[] data = line.Split(m_splitChars);
                var tData = new IPropTable();
                // Columns are looked up by header position, so a row that ends before the last
                // recognised column throws IndexOutOfRangeException.
                for (int i = 0; i < fileds.Length; i++)
                {
                    switch(fileds[i])
                    {
                  		case "Id":
                            tData.Id = data [i];
                            break;
                  		case "AwardId":
                            tData.AwardId = data [i];
                            break;
                  		case "Probability":
                            tData.Probability = ConvertType.ToFloat (data [i]);
                            break;
                  		case "Num":
                            tData.Num = ConvertType.ToInt (data [i]);
                            break;
                    }
                }
                // Later duplicates replace earlier entries with the same Id.
                result[tData.Id] = tData;
            }
            return result;
        }
        #endregion
    }
}
