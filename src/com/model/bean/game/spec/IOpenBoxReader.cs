/*
 * Converts a tab-separated box-reward table into IOpenBox records keyed by Id. After four header
 * lines, columns are matched by name. AwardId through AwardId4 hold string arrays from
 * ConvertType.ToArrayString, AwardNum holds an int array, and _AwardNum holds a single int.
 * Reading stops at the first empty line or at end of stream.
 */
namespace com.model.bean.game.spec
{
    #region

    using System;
    using System.Collections.Generic;
    using System.IO;

    #endregion

    public class IOpenBoxReader
    {
        #region Static Fields
        
        //name IOpenBox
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

                // Upper-casing "_" leaves it as "_", so "_AwardNum" keeps its underscore and
                // reaches its own case, separate from "AwardNum"; "awardNum" becomes "AwardNum".
                fileds[i] = fileds[i].Substring(0, 1).ToUpperInvariant() + fileds[i].Substring(1);
            }

            for (String line = sr.ReadLine(); !String.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                String[] data = line.Split(m_splitChars);
                var tData = new IOpenBox();
                for (int i = 0; i < fileds.Length; i++)
                {
                    switch(fileds[i])
                    {
                  		case "Id":
                            tData.Id = data [i];
                            break;
                  		case "AwardId":
                            tData.AwardId = ConvertType.ToArrayString (data [i]);
                            break;
                  		// _AwardNum and AwardNum are separate columns with different conversions,
                  		// so renaming either header changes which property receives the value.
                  		case "_AwardNum":
                            tData._AwardNum = ConvertType.ToInt (data [i]);
                            break;
                  		case "AwardId1":
                            tData.AwardId1 = ConvertType.ToArrayString (data [i]);
                            break;
                  		case "AwardId2":
                            tData.AwardId2 = ConvertType.ToArrayString (data [i]);
                            break;
                  		case "AwardId3":
                            tData.AwardId3 = ConvertType.ToArrayString (data [i]);
                            break;
                  		case "AwardId4":
                            tData.AwardId4 = ConvertType.ToArrayString (data [i]);
                            break;
                  		case "AwardNum":
                            tData.AwardNum = ConvertType.ToArrayInt (data [i]);
                            break;
                    }
                }
                // Keys are the Id text exactly as written in the cell; a later duplicate replaces
                // the earlier record.
                result[tData.Id] = tData;
            }
            return result;
        }
        #endregion
    }
}
