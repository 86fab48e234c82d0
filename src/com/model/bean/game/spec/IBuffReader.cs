/*
 * Parses the buff table from a tab-separated stream into IBuff items keyed by Id. After three
 * lines are passed over, the column-name line is read and first-letter capitalized once. Every
 * data row is then walked column by column, and each recognized name selects a ConvertType
 * conversion for its cell: floats for the duration and parameter fields, ints for the two type
 * fields, string arrays for the effect lists, and the raw string for Icon. The result holds the
 * last row seen for each Id.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace com.model.bean.game.spec
{
    public  class IBuffReader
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
                // For example, "paraInc1" becomes "ParaInc1" and "dunrationIncrease" becomes
                // "DunrationIncrease"; a header spelled "durationIncrease" reaches no case, and
                // its values never reach the item.
                strValueNames[i] = strValueNames[i].Substring(0, 1).ToUpperInvariant() + strValueNames[i].Substring(1);
            }


            // The loop condition reads the next line before testing it, so both a null at end of
            // stream and an empty line end the table.
            for (string line = sr.ReadLine(); !string.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                string[] Allvalues = line.Split(m_splitChars);
                IBuff item = new IBuff();

                for (int n = 0; n < strValueNames.Length; ++n)//值1行
                {
                    // Matching is an exact, case-sensitive comparison against the normalized name,
                    // so only the first letter is forgiving; if two header cells normalize to the
                    // same name, the later column's value is the one left on the item.
                    switch (strValueNames[n])
                    {
                        case "Id":
                            item.Id = Allvalues[n];
                            break;
                        case "Icon":
                            item.Icon = Allvalues[n];
                            break;
                        case "Duration":
                            item.Duration = ConvertType.ToFloat(Allvalues[n]);
                            break;
                        case "DunrationIncrease":
                            item.DunrationIncrease = ConvertType.ToFloat(Allvalues[n]);
                            break;
                        case "EffectType":
                            item.EffectType = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "BuffType":
                            item.BuffType = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "Param1":
                            item.Param1 = ConvertType.ToFloat(Allvalues[n]);
                            break;
                        case "Param2":
                            item.Param2 = ConvertType.ToFloat(Allvalues[n]);
                            break;
                        case "Param3":
                            item.Param3 = ConvertType.ToFloat(Allvalues[n]);
                            break;
                        case "ParaInc1":
                            item.ParaInc1 = ConvertType.ToFloat(Allvalues[n]);
                            break;
                        case "ParaInc2":
                            item.ParaInc2 = ConvertType.ToFloat(Allvalues[n]);
                            break;
                        case "ParaInc3":
                            item.ParaInc3 = ConvertType.ToFloat(Allvalues[n]);
                            break;
                        case "AnimEffect":
                            item.AnimEffect = ConvertType.ToArrayString(Allvalues[n]);
                            break;
                        case "TextEffect":
                            item.TextEffect = ConvertType.ToArrayString(Allvalues[n]);
                            break;

                    }
                }

                dic[item.Id] = item;

            }
            return dic;
        }

    }
}
