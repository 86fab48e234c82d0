/*
 * Reads the bag table, a tab-separated stream, into a dictionary of IBag items keyed by Id. Column
 * names from the fourth line are normalized to a leading capital and then looked up for each data
 * row, so every cell is routed to its field by name, with HeroPrice going through
 * ConvertType.ToArrayInt and the two counts through ToInt.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace com.model.bean.game.spec
{
    public  class IBagReader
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
                // Empty names, produced by two adjacent tabs or a trailing tab in the header, are
                // left empty; they match no case, so that column is skipped in every row.
                if (string.IsNullOrEmpty(strValueNames[i]))
                {
                    continue;
                }
                strValueNames[i] = strValueNames[i].Substring(0, 1).ToUpperInvariant() + strValueNames[i].Substring(1);
            }


            // A blank line ends the table, and any rows after it are never read.
            for (string line = sr.ReadLine(); !string.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                string[] Allvalues = line.Split(m_splitChars);
                IBag item = new IBag();

                for (int n = 0; n < strValueNames.Length; ++n)//值1行
                {
                    switch (strValueNames[n])
                    {
                        case "Id":
                            item.Id = Allvalues[n];
                            break;
                        case "InitCount":
                            item.InitCount = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "InsertCount":
                            item.InsertCount = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "HeroPrice":
                            item.HeroPrice = ConvertType.ToArrayInt(Allvalues[n]);
                            break;

                    }
                }

                dic[item.Id] = item;

            }
            return dic;
        }

    }
}
