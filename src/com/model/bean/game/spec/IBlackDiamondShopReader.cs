/*
 * Builds a dictionary of IBlackDiamondShop entries keyed by Id from a tab-separated stream whose
 * first three lines are passed over and whose fourth line lists column names. Each later line up
 * to the first blank one is split on tabs and matched column by column against Id, PropId and
 * BlackDiamondNum; unmatched columns are dropped.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace com.model.bean.game.spec
{
    public  class IBlackDiamondShopReader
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


            for (string line = sr.ReadLine(); !string.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                string[] Allvalues = line.Split(m_splitChars);
                IBlackDiamondShop item = new IBlackDiamondShop();

                for (int n = 0; n < strValueNames.Length; ++n)//值1行
                {
                    // A data row shorter than the header throws IndexOutOfRangeException as soon
                    // as a matched column's index passes the row's last cell.
                    switch (strValueNames[n])
                    {
                        case "Id":
                            item.Id = Allvalues[n];
                            break;
                        case "PropId":
                            item.PropId = ConvertType.ToArrayString(Allvalues[n]);
                            break;
                        case "BlackDiamondNum":
                            item.BlackDiamondNum = ConvertType.ToInt(Allvalues[n]);
                            break;

                    }
                }

                // Values are stored as object, so callers must cast them back to
                // IBlackDiamondShop.
                dic[item.Id] = item;

            }
            return dic;
        }

    }
}
