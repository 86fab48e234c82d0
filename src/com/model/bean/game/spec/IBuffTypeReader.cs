/*
 * Reads the buff type table into a dictionary of IBuffType items keyed by Id. Column names come
 * from the fourth line of a tab-separated stream, and for each data row up to the first blank line
 * AffectedParams is filled through ConvertType.ToArrayInt and AffectRate through
 * ConvertType.ToArrayFloat.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace com.model.bean.game.spec
{
    public  class IBuffTypeReader
    {
        readonly static char[] m_splitChars = { '\t' };

        public static Dictionary<string, object> Reader(StreamReader sr)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            string name = sr.ReadLine();//1行 名称
            string descript = sr.ReadLine();//2行 描述
            string loadType = sr.ReadLine();//3行 类型
            // Reading the first three lines advances the stream, so the column-name row must come
            // fourth.
            string nameValue = sr.ReadLine();//4行 字段名称

            string[] strValueNames = nameValue.Split(m_splitChars);

            for (int i = 0; i < strValueNames.Length; ++i)
            {
                if (string.IsNullOrEmpty(strValueNames[i]))
                {
                    continue;
                }
                strValueNames[i] = strValueNames[i].Substring(0, 1).ToUpperInvariant() + strValueNames[i].Substring(1);
            }


            for (string line = sr.ReadLine(); !string.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                string[] Allvalues = line.Split(m_splitChars);
                IBuffType item = new IBuffType();

                for (int n = 0; n < strValueNames.Length; ++n)//值1行
                {
                    switch (strValueNames[n])
                    {
                        case "Id":
                            item.Id = Allvalues[n];
                            break;
                        case "AffectedParams":
                            item.AffectedParams = ConvertType.ToArrayInt(Allvalues[n]);
                            break;
                        case "AffectRate":
                            item.AffectRate = ConvertType.ToArrayFloat(Allvalues[n]);
                            break;

                    }
                }

                // Rows are keyed by their Id cell, so when an Id repeats, only the row read last
                // is kept in the returned dictionary.
                dic[item.Id] = item;

            }
            return dic;
        }

    }
}
