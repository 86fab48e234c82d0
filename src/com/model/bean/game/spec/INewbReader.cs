/*
 * Loads a tab-separated INewb table from a stream into a dictionary keyed by Id. Four header lines
 * come first, and the fourth names the columns. Each following row is copied into a new INewb cell
 * by cell. Id, Scene, CameraAnchor and CameraAnchorRef are kept as text, the numeric columns are
 * converted with ConvertType.ToInt, and Param, TriggerParam and ConditionParam are converted with
 * ConvertType.ToArrayString.
 */
namespace com.model.bean.game.spec
{
    #region

    using System;
    using System.Collections.Generic;
    using System.IO;

    #endregion

    public class INewbReader
    {
        #region Static Fields
        
        //name INewb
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

                // Upper-casing the first letter lets a header written as "triggerType" still match
                // the "TriggerType" case.
                fileds[i] = fileds[i].Substring(0, 1).ToUpperInvariant() + fileds[i].Substring(1);
            }

            // The loop ends at end of stream, where ReadLine returns null, and also at the first
            // blank line: with rows A, a blank line, then B, only A is loaded.
            for (String line = sr.ReadLine(); !String.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                String[] data = line.Split(m_splitChars);
                var tData = new INewb();
                // Each row gets a fresh INewb, so any property whose column is absent from the
                // header keeps whatever the INewb constructor leaves in it.
                for (int i = 0; i < fileds.Length; i++)
                {
                    switch(fileds[i])
                    {
                  		case "Id":
                            tData.Id = data [i];
                            break;
                  		case "Idx":
                            tData.Idx = ConvertType.ToInt (data [i]);
                            break;
                  		case "LimitLevel":
                            tData.LimitLevel = ConvertType.ToInt (data [i]);
                            break;
                  		case "Scene":
                            tData.Scene = data [i];
                            break;
                  		case "IsStep":
                            tData.IsStep = ConvertType.ToInt (data [i]);
                            break;
                  		case "CameraAnchor":
                            tData.CameraAnchor = data [i];
                            break;
                  		case "CameraAnchorRef":
                            tData.CameraAnchorRef = data [i];
                            break;
                  		case "Type":
                            tData.Type = ConvertType.ToInt (data [i]);
                            break;
                  		case "Param":
                            tData.Param = ConvertType.ToArrayString (data [i]);
                            break;
                  		case "TriggerType":
                            tData.TriggerType = ConvertType.ToInt (data [i]);
                            break;
                  		case "TriggerParam":
                            tData.TriggerParam = ConvertType.ToArrayString (data [i]);
                            break;
                  		case "PlotType":
                            tData.PlotType = ConvertType.ToInt (data [i]);
                            break;
                  		case "Condition":
                            tData.Condition = ConvertType.ToInt (data [i]);
                            break;
                  		case "ConditionParam":
                            tData.ConditionParam = ConvertType.ToArrayString (data [i]);
                            break;
                    }
                }
                // When Ids repeat, only the last row read is kept.
                result[tData.Id] = tData;
            }
            return result;
        }
        #endregion
    }
}
