/*
 * Builds a lookup of IMedica records, keyed by Id, from a tab-separated text table read off a
 * stream. Reader reads four header lines, takes the column names from the fourth, then turns each
 * following row into one IMedica by matching cells to columns by position. Type, Level, Vault and
 * EffectId go through ConvertType.ToInt, SalePrice goes through ConvertType.ToArrayInt, and Id and
 * Icon are kept as raw text. IReaderManager calls it after reading the table's name line, so the
 * stream must already be positioned just past that line.
 */
namespace com.model.bean.game.spec
{
    #region

    using System;
    using System.Collections.Generic;
    using System.IO;

    #endregion

    public class IMedicaReader
    {
        #region Static Fields
        
        //name IMedica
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

                // Only the first character is upper-cased because the switch below matches names
                // case-sensitively: "effectId" becomes "EffectId", while "EFFECTID" is left
                // unchanged and its column is ignored.
                fileds[i] = fileds[i].Substring(0, 1).ToUpperInvariant() + fileds[i].Substring(1);
            }

            for (String line = sr.ReadLine(); !String.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                String[] data = line.Split(m_splitChars);
                var tData = new IMedica();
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
                  		case "Level":
                            tData.Level = ConvertType.ToInt (data [i]);
                            break;
                  		case "Vault":
                            tData.Vault = ConvertType.ToInt (data [i]);
                            break;
                  		case "EffectId":
                            tData.EffectId = ConvertType.ToInt (data [i]);
                            break;
                  		case "SalePrice":
                            tData.SalePrice = ConvertType.ToArrayInt (data [i]);
                            break;
                    }
                }
                result[tData.Id] = tData;
            }
            return result;
        }
        #endregion
    }
}
