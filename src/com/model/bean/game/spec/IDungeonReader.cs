/*
 * Parses the dungeon table from a tab-separated stream into a dictionary of IDungeon items keyed
 * by Id. Three lines are passed over, the fourth gives column names that are capitalized once, and
 * each later non-empty line becomes an item. The switch routes each known column to a field with
 * its own ConvertType conversion: long arrays for the experience, Num and Time columns, long for
 * TiredKexp and Gold, string arrays for the monster and award lists, float arrays for
 * SpecialOddsList and int arrays for AttackList. Unknown columns are skipped.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace com.model.bean.game.spec
{
    public  class IDungeonReader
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
                // Case matters past the first letter: "fullKExp" becomes "FullKExp" and matches,
                // while "fullKexp" gives "FullKexp" and does not, and "tiredKexp" becomes
                // "TiredKexp", the spelling its case uses.
                strValueNames[i] = strValueNames[i].Substring(0, 1).ToUpperInvariant() + strValueNames[i].Substring(1);
            }


            // The loop ends on null at end of stream or on the first empty line, whichever comes
            // first.
            for (string line = sr.ReadLine(); !string.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                string[] Allvalues = line.Split(m_splitChars);
                IDungeon item = new IDungeon();

                // A row with fewer cells than header columns throws IndexOutOfRangeException when
                // a known column's index lies past its end.
                for (int n = 0; n < strValueNames.Length; ++n)//值1行
                {
                    // When the same name appears in two header cells, it is assigned twice for
                    // each row, so the later column overwrites the earlier one on the item.
                    switch (strValueNames[n])
                    {
                        case "Id":
                            item.Id = Allvalues[n];
                            break;
                        case "Icon":
                            item.Icon = Allvalues[n];
                            break;
                        case "Layer":
                            item.Layer = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "Prefab":
                            item.Prefab = Allvalues[n];
                            break;
                        case "Attribute":
                            item.Attribute = ConvertType.ToInt(Allvalues[n]);
                            break;
                        case "MonsterList":
                            item.MonsterList = ConvertType.ToArrayString(Allvalues[n]);
                            break;
                        case "AwardNumLimit":
                            item.AwardNumLimit = ConvertType.ToArrayString(Allvalues[n]);
                            break;
                        case "FullKExp":
                            item.FullKExp = ConvertType.ToArrayLong(Allvalues[n]);
                            break;
                        case "FullHExp":
                            item.FullHExp = ConvertType.ToArrayLong(Allvalues[n]);
                            break;
                        case "TiredKexp":
                            item.TiredKexp = ConvertType.ToLong(Allvalues[n]);
                            break;
                        case "Gold":
                            item.Gold = ConvertType.ToLong(Allvalues[n]);
                            break;
                        case "PerMinuteAwardIdList":
                            item.PerMinuteAwardIdList = ConvertType.ToArrayString(Allvalues[n]);
                            break;
                        case "Num1":
                            item.Num1 = ConvertType.ToArrayLong(Allvalues[n]);
                            break;
                        case "Num2":
                            item.Num2 = ConvertType.ToArrayLong(Allvalues[n]);
                            break;
                        case "Num3":
                            item.Num3 = ConvertType.ToArrayLong(Allvalues[n]);
                            break;
                        case "Num4":
                            item.Num4 = ConvertType.ToArrayLong(Allvalues[n]);
                            break;
                        // The three SpecialAwardList columns are stored as raw strings, unlike
                        // AwardIdList and PerMinuteAwardIdList, which pass through
                        // ConvertType.ToArrayString.
                        case "SpecialAwardList1":
                            item.SpecialAwardList1 = Allvalues[n];
                            break;
                        case "SpecialAwardList2":
                            item.SpecialAwardList2 = Allvalues[n];
                            break;
                        case "SpecialAwardList3":
                            item.SpecialAwardList3 = Allvalues[n];
                            break;
                        case "DungeonBoxRefId":
                            item.DungeonBoxRefId = Allvalues[n];
                            break;
                        case "AwardIdList":
                            item.AwardIdList = ConvertType.ToArrayString(Allvalues[n]);
                            break;
                        case "SpecialOddsList":
                            item.SpecialOddsList = ConvertType.ToArrayFloat(Allvalues[n]);
                            break;
                        case "AttackList":
                            item.AttackList = ConvertType.ToArrayInt(Allvalues[n]);
                            break;
                        // This Time column uses ToArrayLong, whereas the dungeon time table reads
                        // its Time column with ConvertType.ToLong.
                        case "Time":
                            item.Time = ConvertType.ToArrayLong(Allvalues[n]);
                            break;

                    }
                }

                // A repeated Id overwrites the earlier dungeon without raising an exception.
                dic[item.Id] = item;

            }
            return dic;
        }

    }
}
