/*
 * Parses a tab-separated item table into IProp records keyed by Id. Four header lines come before
 * the data, and the fourth names the columns. Id and Icon stay as text, Type, Quality and
 * EffectVale become ints, SalePrice becomes an int array and Collection a string array, all
 * through ConvertType.
 */
namespace com.model.bean.game.spec
{
    #region

    using System;
    using System.Collections.Generic;
    using System.IO;

    #endregion

    public class IPropReader
    {
        #region Static Fields
        
        //name IProp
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
            
            // Throws NullReferenceException if the stream ended before the fourth header line.
            String[] fileds = line4.Split(m_splitChars);

            for (int i = 0; i < fileds.Length; i++)
            {
                if (string.IsNullOrEmpty(fileds[i]))
                    continue;

                // Matching below is case-sensitive, so only the first letter is forgiven:
                // "effectVale" matches, but "Effectvale" does not.
                fileds[i] = fileds[i].Substring(0, 1).ToUpperInvariant() + fileds[i].Substring(1);
            }

            // A blank line ends the table just as end of stream does, so rows after it are not
            // loaded.
            for (String line = sr.ReadLine(); !String.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                String[] data = line.Split(m_splitChars);
                var tData = new IProp();
                for (int i = 0; i < fileds.Length; i++)
                {
                    switch(fileds[i])
                    {
                  		case "Id":
                            tData.Id = data [i];
                            break;
                  		case "Icon":
                            tData.Icon = data [i];
                            break;
                  		case "Type":
                            tData.Type = ConvertType.ToInt (data [i]);
                            break;
                  		case "Quality":
                            tData.Quality = ConvertType.ToInt (data [i]);
                            break;
                  		case "SalePrice":
                            tData.SalePrice = ConvertType.ToArrayInt (data [i]);
                            break;
                  		case "EffectVale":
                            tData.EffectVale = ConvertType.ToInt (data [i]);
                            break;
                  		case "Collection":
                            tData.Collection = ConvertType.ToArrayString (data [i]);
                            break;
                    }
                }
                // Duplicate Ids overwrite earlier entries, and no error is raised.
                result[tData.Id] = tData;
            }
            return result;
        }
        #endregion
    }
}
