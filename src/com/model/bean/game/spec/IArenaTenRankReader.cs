/*
 * Turns a tab-separated table read from a stream into a dictionary of IArenaTenRank rows keyed by
 * Id. Reader passes over three header lines, takes the fourth as column names, capitalizes their
 * first letter, then fills one item per data row by matching each column name against the known
 * fields. Reading stops at the first empty line or at end of stream.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace com.model.bean.game.spec
{
    public  class IArenaTenRankReader
    {
        readonly static char[] m_splitChars = { '\t' };

        public static Dictionary<string, object> Reader(StreamReader sr)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The stream must supply at least these four lines; if the fourth is missing,
            // nameValue is null and the Split below throws NullReferenceException.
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
                // Only the first character is upper-cased, so a header cell "qhlevel" becomes
                // "Qhlevel" and matches its case, while "QHLEVEL" stays as written and matches no
                // case.
                strValueNames[i] = strValueNames[i].Substring(0, 1).ToUpperInvariant() + strValueNames[i].Substring(1);
            }


            for (string line = sr.ReadLine(); !string.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                string[] Allvalues = line.Split(m_splitChars);
                IArenaTenRank item = new IArenaTenRank();

                for (int n = 0; n < strValueNames.Length; ++n)//值1行
                {
                    switch (strValueNames[n])
                    {
                        case "Id":
                            item.Id = Allvalues[n];
                            break;
                        case "HeroId":
                            item.HeroId = Allvalues[n];
                            break;
                        case "Level":
                            item.Level = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "Qhlevel":
                            item.Qhlevel = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "Equip":
                            item.Equip = ConvertType.ToArrayString(Allvalues[n]);
                            break;
                        case "EquipLv":
                            item.EquipLv = ConvertType.ToInt(Allvalues[n]);
                            break;

                    }
                }

                // The indexer overwrites, so when two rows share an Id the later row replaces the
                // earlier one.
                dic[item.Id] = item;

            }
            return dic;
        }

    }
}
