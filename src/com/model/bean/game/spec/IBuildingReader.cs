/*
 * Loads building definitions from a tab-separated stream into a dictionary of IBuilding items
 * keyed by Id. The fourth line supplies column names, which are capitalized once before the data
 * rows are read. Each data row is split into cells whose positions match the header. Every cell
 * whose column name is known is converted by the ConvertType helper chosen in the switch, from
 * plain strings for Prefab and Icon up to ToDicStr2Int for BuildingCondition and ToArray2Int for
 * SlotPriceList. Columns with unknown names are read past without effect.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace com.model.bean.game.spec
{
    public  class IBuildingReader
    {
        readonly static char[] m_splitChars = { '\t' };

        public static Dictionary<string, object> Reader(StreamReader sr)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            string name = sr.ReadLine();//1行 名称
            string descript = sr.ReadLine();//2行 描述
            string loadType = sr.ReadLine();//3行 类型
            string nameValue = sr.ReadLine();//4行 字段名称

            // The header is split with the same tab array as the rows and without dropping empty
            // entries, which keeps header index n and row index n pointing at the same column.
            string[] strValueNames = nameValue.Split(m_splitChars);

            for (int i = 0; i < strValueNames.Length; ++i)
            {
                if (string.IsNullOrEmpty(strValueNames[i]))
                {
                    continue;
                }
                // Substring(1) keeps the rest of the name as written, so "openVipLevel" becomes
                // "OpenVipLevel" but "openviplevel" becomes "Openviplevel" and matches nothing.
                strValueNames[i] = strValueNames[i].Substring(0, 1).ToUpperInvariant() + strValueNames[i].Substring(1);
            }


            for (string line = sr.ReadLine(); !string.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                string[] Allvalues = line.Split(m_splitChars);
                IBuilding item = new IBuilding();

                // Each header position is visited for every row; a row with fewer cells than the
                // header throws IndexOutOfRangeException once a recognized column lies beyond its
                // end.
                for (int n = 0; n < strValueNames.Length; ++n)//值1行
                {
                    switch (strValueNames[n])
                    {
                        case "Id":
                            item.Id = Allvalues[n];
                            break;
                        case "Prefab":
                            item.Prefab = Allvalues[n];
                            break;
                        case "Icon":
                            item.Icon = Allvalues[n];
                            break;
                        case "Level":
                            item.Level = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "Type":
                            item.Type = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "BuildPrice":
                            item.BuildPrice = ConvertType.ToArrayInt(Allvalues[n]);
                            break;
                        case "BuildingCondition":
                            item.BuildingCondition = ConvertType.ToDicStr2Int(Allvalues[n]);
                            break;
                        case "UnderCondition":
                            item.UnderCondition = ConvertType.ToArrayString(Allvalues[n]);
                            break;
                        case "Rax":
                            item.Rax = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "UpgradeDuration":
                            item.UpgradeDuration = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "BuildAttribute":
                            item.BuildAttribute = ConvertType.ToArrayInt(Allvalues[n]);
                            break;
                        case "OpenVipLevel":
                            item.OpenVipLevel = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "BuffUnsure":
                            item.BuffUnsure = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "Bonuses":
                            item.Bonuses = ConvertType.ToFloat(Allvalues[n]);
                            break;
                        case "BuffList":
                            item.BuffList = ConvertType.ToArrayInt(Allvalues[n]);
                            break;
                        case "NeedAwardList":
                            item.NeedAwardList = ConvertType.ToArrayString(Allvalues[n]);
                            break;
                        case "RebuildNeedAwardList":
                            item.RebuildNeedAwardList = ConvertType.ToArrayString(Allvalues[n]);
                            break;
                        case "SlotPriceList":
                            item.SlotPriceList = ConvertType.ToArray2Int(Allvalues[n]);
                            break;

                    }
                }

                // Assignment through the indexer replaces an existing entry, so duplicate Ids do
                // not throw and the later row wins.
                dic[item.Id] = item;

            }
            return dic;
        }

    }
}
