/*
 * Reads the dungeon time table from a tab-separated stream into IDungeonTime items keyed by Id,
 * converting Time with ConvertType.ToLong and PriceList with ConvertType.ToArrayInt. The fourth
 * line names the columns, and every following line up to the first empty one is a data row.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace com.model.bean.game.spec
{
    public  class IDungeonTimeReader
    {
        readonly static char[] m_splitChars = { '\t' };

        public static Dictionary<string, object> Reader(StreamReader sr)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            string name = sr.ReadLine();//1行 名称
            string descript = sr.ReadLine();//2行 描述
            string loadType = sr.ReadLine();//3行 类型
            // If the stream ends before this line, nameValue is null and the header Split throws
            // NullReferenceException.
            string nameValue = sr.ReadLine();//4行 字段名称

            string[] strValueNames = nameValue.Split(m_splitChars);

            for (int i = 0; i < strValueNames.Length; ++i)
            {
                if (string.IsNullOrEmpty(strValueNames[i]))
                {
                    continue;
                }
                // A header cell "priceList" becomes "PriceList" and matches, while "pricelist"
                // becomes "Pricelist" and is ignored.
                strValueNames[i] = strValueNames[i].Substring(0, 1).ToUpperInvariant() + strValueNames[i].Substring(1);
            }


            for (string line = sr.ReadLine(); !string.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                string[] Allvalues = line.Split(m_splitChars);
                IDungeonTime item = new IDungeonTime();

                for (int n = 0; n < strValueNames.Length; ++n)//值1行
                {
                    switch (strValueNames[n])
                    {
                        case "Id":
                            item.Id = Allvalues[n];
                            break;
                        case "Time":
                            item.Time = ConvertType.ToLong(Allvalues[n]);
                            break;
                        case "PriceList":
                            item.PriceList = ConvertType.ToArrayInt(Allvalues[n]);
                            break;

                    }
                }

                // The finished dictionary maps each Id to the last row read for it, stored as
                // object.
                dic[item.Id] = item;

            }
            return dic;
        }

    }
}
