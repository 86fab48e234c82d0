/*
 * Reads the conversion code table into a dictionary of IConversionCode items keyed by Id, with
 * each Title cell passed through ConvertType.ToArrayString. Three header lines are passed over,
 * the fourth provides column names, and every later non-empty line becomes one item until the
 * first empty line.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace com.model.bean.game.spec
{
    public  class IConversionCodeReader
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
                // Names are upper-cased with the invariant culture, so the result does not depend
                // on the current culture: "title" becomes "Title" on any system.
                strValueNames[i] = strValueNames[i].Substring(0, 1).ToUpperInvariant() + strValueNames[i].Substring(1);
            }


            for (string line = sr.ReadLine(); !string.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                string[] Allvalues = line.Split(m_splitChars);
                IConversionCode item = new IConversionCode();

                for (int n = 0; n < strValueNames.Length; ++n)//值1行
                {
                    switch (strValueNames[n])
                    {
                        case "Id":
                            item.Id = Allvalues[n];
                            break;
                        case "Title":
                            item.Title = ConvertType.ToArrayString(Allvalues[n]);
                            break;

                    }
                }

                // A later row with the same Id replaces the earlier item.
                dic[item.Id] = item;

            }
            return dic;
        }

    }
}
