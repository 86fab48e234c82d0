/*
 * Turns a tab-separated shop table into IPvpShop records keyed by Id. After four header lines,
 * each row up to the first empty line or end of stream is read. Id and PropId are filled as text,
 * and PropNum, DrawPrice and RefreshPrice go through ConvertType.ToInt.
 */
namespace com.model.bean.game.spec
{
    #region

    using System;
    using System.Collections.Generic;
    using System.IO;

    #endregion

    public class IPvpShopReader
    {
        #region Static Fields
        
        //name IPvpShop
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
            
            // The fourth header line sets the column order, and every row is read by the same
            // positions.
            String[] fileds = line4.Split(m_splitChars);

            for (int i = 0; i < fileds.Length; i++)
            {
                if (string.IsNullOrEmpty(fileds[i]))
                    continue;

                // "drawPrice" becomes "DrawPrice"; empty header cells are skipped, and their
                // columns are ignored.
                fileds[i] = fileds[i].Substring(0, 1).ToUpperInvariant() + fileds[i].Substring(1);
            }

            for (String line = sr.ReadLine(); !String.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                String[] data = line.Split(m_splitChars);
                var tData = new IPvpShop();
                for (int i = 0; i < fileds.Length; i++)
                {
                    switch(fileds[i])
                    {
                  		case "Id":
                            tData.Id = data [i];
                            break;
                  		case "PropId":
                            // PropId is stored as the raw cell text, with no conversion.
                            tData.PropId = data [i];
                            break;
                  		case "PropNum":
                            tData.PropNum = ConvertType.ToInt (data [i]);
                            break;
                  		case "DrawPrice":
                            tData.DrawPrice = ConvertType.ToInt (data [i]);
                            break;
                  		case "RefreshPrice":
                            tData.RefreshPrice = ConvertType.ToInt (data [i]);
                            break;
                    }
                }
                // When an Id repeats, only the last row is kept.
                result[tData.Id] = tData;
            }
            return result;
        }
        #endregion
    }
}
