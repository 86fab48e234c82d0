/*
 * Turns the constant table into a dictionary from Id to IConstant, each holding a Value parsed
 * through ConvertType.ToFloat. The fourth stream line names the columns, and each later line up to
 * the first blank one becomes an entry. Columns other than Id and Value are ignored.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace com.model.bean.game.spec
{
    public  class IConstantReader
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
                strValueNames[i] = strValueNames[i].Substring(0, 1).ToUpperInvariant() + strValueNames[i].Substring(1);
            }


            // If the first data row is empty, the loop body never runs and an empty dictionary is
            // returned.
            for (string line = sr.ReadLine(); !string.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                string[] Allvalues = line.Split(m_splitChars);
                IConstant item = new IConstant();

                for (int n = 0; n < strValueNames.Length; ++n)//值1行
                {
                    // Id and Value may appear in either order in the header, since each cell is
                    // routed by its column name rather than its position.
                    switch (strValueNames[n])
                    {
                        case "Id":
                            item.Id = Allvalues[n];
                            break;
                        case "Value":
                            item.Value = ConvertType.ToFloat(Allvalues[n]);
                            break;

                    }
                }

                dic[item.Id] = item;

            }
            return dic;
        }

    }
}
