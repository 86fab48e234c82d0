/*
 * Reads the diamond shop table from a tab-separated stream into a dictionary of IDiamondShop items
 * keyed by Id. After the four header lines, each data row is split on tabs and its cells are
 * routed by column name. Icon and CurrencySymbol stay strings, while Idx, Type, Exp, Price,
 * Diamond and ExtraDiamond go through ConvertType.ToInt. Columns the switch does not know are
 * ignored, and reading stops at an empty line or end of stream.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace com.model.bean.game.spec
{
    public  class IDiamondShopReader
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
                // With header cells "id", "currencySymbol" and "extraDiamond", this loop produces
                // "Id", "CurrencySymbol" and "ExtraDiamond", each of which then matches a case
                // below.
                strValueNames[i] = strValueNames[i].Substring(0, 1).ToUpperInvariant() + strValueNames[i].Substring(1);
            }


            for (string line = sr.ReadLine(); !string.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                string[] Allvalues = line.Split(m_splitChars);
                IDiamondShop item = new IDiamondShop();

                for (int n = 0; n < strValueNames.Length; ++n)//值1行
                {
                    // Any field whose column is absent from the header keeps whatever value new
                    // IDiamondShop() gave it.
                    switch (strValueNames[n])
                    {
                        case "Id":
                            item.Id = Allvalues[n];
                            break;
                        case "Idx":
                            item.Idx = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "Icon":
                            item.Icon = Allvalues[n];
                            break;
                        case "Type":
                            item.Type = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "Exp":
                            item.Exp = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "CurrencySymbol":
                            item.CurrencySymbol = Allvalues[n];
                            break;
                        case "Price":
                            item.Price = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "Diamond":
                            item.Diamond = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "ExtraDiamond":
                            item.ExtraDiamond = ConvertType.ToInt(Allvalues[n]);
                            break;

                    }
                }

                // Items are stored as object under their Id, and a duplicate Id overwrites the
                // earlier entry.
                dic[item.Id] = item;

            }
            return dic;
        }

    }
}
