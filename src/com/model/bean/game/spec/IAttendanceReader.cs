/*
 * Loads the attendance table from a tab-separated stream into a dictionary of IAttendance items
 * keyed by Id. The fourth line names the columns, and every following non-empty line becomes one
 * item. Id and Award are located by name, so their order in the file does not matter, and other
 * columns are ignored.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace com.model.bean.game.spec
{
    public  class IAttendanceReader
    {
        /// <summary>
        /// Header and data rows are split on the same tab character and empty cells are kept, so a
        /// cell's index in a row lines up with its column name's index in the header.
        /// </summary>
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


            for (string line = sr.ReadLine(); !string.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                string[] Allvalues = line.Split(m_splitChars);
                IAttendance item = new IAttendance();

                for (int n = 0; n < strValueNames.Length; ++n)//值1行
                {
                    switch (strValueNames[n])
                    {
                        case "Id":
                            item.Id = Allvalues[n];
                            break;
                        case "Award":
                            item.Award = ConvertType.ToArrayString(Allvalues[n]);
                            break;

                    }
                }

                dic[item.Id] = item;

            }
            return dic;
        }

    }
}
