/*
 * Reads the channel table from a tab-separated stream into IChannel items keyed by Id, keeping
 * Pfid and Pfname as raw strings and passing CheckAmuont through ConvertType.ToInt. Column names
 * come from the fourth line, and data rows continue until an empty line or the end of the stream.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace com.model.bean.game.spec
{
    public  class IChannelReader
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
                // The header cell "checkAmuont" becomes "CheckAmuont" and matches its case; a
                // header spelled any other way past the first letter reaches no case, and that
                // column is left unread.
                strValueNames[i] = strValueNames[i].Substring(0, 1).ToUpperInvariant() + strValueNames[i].Substring(1);
            }


            for (string line = sr.ReadLine(); !string.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                string[] Allvalues = line.Split(m_splitChars);
                IChannel item = new IChannel();

                for (int n = 0; n < strValueNames.Length; ++n)//值1行
                {
                    switch (strValueNames[n])
                    {
                        case "Id":
                            item.Id = Allvalues[n];
                            break;
                        case "Pfid":
                            item.Pfid = Allvalues[n];
                            break;
                        case "Pfname":
                            item.Pfname = Allvalues[n];
                            break;
                        case "CheckAmuont":
                            item.CheckAmuont = ConvertType.ToInt(Allvalues[n]);
                            break;

                    }
                }

                // Returned values are typed object, so anything reading this dictionary has to
                // cast each entry to IChannel.
                dic[item.Id] = item;

            }
            return dic;
        }

    }
}
