/*
 * Builds a dictionary of IDungeonBoxPool items keyed by Id from a tab-separated stream. The fourth
 * line lists column names, which are first-letter capitalized. Each row up to the first blank line
 * is then split into cells and routed by column name. The four AwardPool columns go through
 * ConvertType.ToArrayString; the four Odds columns, QualityOdds and Coefficient go through
 * ToArrayFloat; Num goes through ToArrayInt and OpenBoxCum through ToArrayLong. Each AwardPoolN
 * and OddsN pair comes from two separate columns and is converted separately.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace com.model.bean.game.spec
{
    public  class IDungeonBoxPoolReader
    {
        readonly static char[] m_splitChars = { '\t' };

        public static Dictionary<string, object> Reader(StreamReader sr)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            string name = sr.ReadLine();//1行 名称
            string descript = sr.ReadLine();//2行 描述
            string loadType = sr.ReadLine();//3行 类型
            string nameValue = sr.ReadLine();//4行 字段名称

            string[] strValueNames = nameValue.Split(m_splitChars);

            for (int i = 0; i < strValueNames.Length; ++i)
            {
                if (string.IsNullOrEmpty(strValueNames[i]))
                {
                    continue;
                }
                // A header cell "awardPool1" still matches, becoming "AwardPool1", but
                // "Awardpool1" would not.
                strValueNames[i] = strValueNames[i].Substring(0, 1).ToUpperInvariant() + strValueNames[i].Substring(1);
            }


            // Every line after the header is taken as data until the first empty line or the end
            // of the stream.
            for (string line = sr.ReadLine(); !string.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                string[] Allvalues = line.Split(m_splitChars);
                IDungeonBoxPool item = new IDungeonBoxPool();

                for (int n = 0; n < strValueNames.Length; ++n)//值1行
                {
                    // The numbered cases need the digit in the header: a column named "AwardPool"
                    // alone matches nothing in this table, though the friend box pool reader has a
                    // case for exactly that name.
                    switch (strValueNames[n])
                    {
                        case "Id":
                            item.Id = Allvalues[n];
                            break;
                        case "AwardPool1":
                            item.AwardPool1 = ConvertType.ToArrayString(Allvalues[n]);
                            break;
                        case "Odds1":
                            item.Odds1 = ConvertType.ToArrayFloat(Allvalues[n]);
                            break;
                        case "AwardPool2":
                            item.AwardPool2 = ConvertType.ToArrayString(Allvalues[n]);
                            break;
                        case "Odds2":
                            item.Odds2 = ConvertType.ToArrayFloat(Allvalues[n]);
                            break;
                        case "AwardPool3":
                            item.AwardPool3 = ConvertType.ToArrayString(Allvalues[n]);
                            break;
                        case "Odds3":
                            item.Odds3 = ConvertType.ToArrayFloat(Allvalues[n]);
                            break;
                        case "AwardPool4":
                            item.AwardPool4 = ConvertType.ToArrayString(Allvalues[n]);
                            break;
                        case "Odds4":
                            item.Odds4 = ConvertType.ToArrayFloat(Allvalues[n]);
                            break;
                        case "QualityOdds":
                            item.QualityOdds = ConvertType.ToArrayFloat(Allvalues[n]);
                            break;
                        case "Coefficient":
                            item.Coefficient = ConvertType.ToArrayFloat(Allvalues[n]);
                            break;
                        case "Num":
                            item.Num = ConvertType.ToArrayInt(Allvalues[n]);
                            break;
                        case "OpenBoxCum":
                            item.OpenBoxCum = ConvertType.ToArrayLong(Allvalues[n]);
                            break;

                    }
                }

                dic[item.Id] = item;

            }
            return dic;
        }

    }
}
