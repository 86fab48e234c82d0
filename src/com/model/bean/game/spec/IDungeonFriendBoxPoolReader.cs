/*
 * Reads the friend box pool table into IDungeonFriendBoxPool items keyed by Id, with AwardPool
 * converted by ConvertType.ToArrayString and Odds by ConvertType.ToArrayFloat. It follows the same
 * four-line header and tab-split row format as the other readers here, and reading ends at the
 * first empty line.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace com.model.bean.game.spec
{
    public  class IDungeonFriendBoxPoolReader
    {
        readonly static char[] m_splitChars = { '\t' };

        public static Dictionary<string, object> Reader(StreamReader sr)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            string name = sr.ReadLine();//1行 名称
            string descript = sr.ReadLine();//2行 描述
            string loadType = sr.ReadLine();//3行 类型
            string nameValue = sr.ReadLine();//4行 字段名称

            // Tabs separate header names exactly as they separate row cells, so a name's index in
            // the header is the index of its cell in every row.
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
                IDungeonFriendBoxPool item = new IDungeonFriendBoxPool();

                for (int n = 0; n < strValueNames.Length; ++n)//值1行
                {
                    switch (strValueNames[n])
                    {
                        case "Id":
                            item.Id = Allvalues[n];
                            break;
                        case "AwardPool":
                            item.AwardPool = ConvertType.ToArrayString(Allvalues[n]);
                            break;
                        case "Odds":
                            item.Odds = ConvertType.ToArrayFloat(Allvalues[n]);
                            break;

                    }
                }

                // Through the dictionary indexer, each Id keeps a single item, the last one read
                // for it.
                dic[item.Id] = item;

            }
            return dic;
        }

    }
}
