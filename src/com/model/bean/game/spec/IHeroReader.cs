/*
 * Turns a tab-separated hero table read from a StreamReader into IHero objects keyed by their Id
 * text. Reader drops three leading lines, takes the fourth as the header, and upper-cases the
 * first character of each header name so it can match the case labels. Each later line becomes one
 * IHero, filled column by column through ConvertType, until a blank line or the end of the stream.
 */
using System.Collections.Generic;
using System.IO;

namespace com.model.bean.game.spec
{
    public class IHeroReader
    {
        private static Dictionary<string, int> m_columnDic;

        /// <summary>
        /// Shared by the header and data splits. Split with no options keeps empty entries, so an
        /// empty cell still holds its index and stays aligned with its header column.
        /// </summary>
        private static readonly char[] m_splitChars = {'\t'};

        /// <summary>
        /// Builds a new dictionary on every call, with values typed as object that callers cast
        /// back to IHero. The stream is not closed here.
        /// </summary>
        public static Dictionary<string, object> Reader(StreamReader sr)
        {
            var dataDic = new Dictionary<string, object>();
            // These three lines are discarded. If the stream has fewer than four lines, columnLine
            // is null and the Split below throws.
            sr.ReadLine();
            sr.ReadLine();
            sr.ReadLine();
            var columnLine = sr.ReadLine();
            var columns = columnLine.Split(m_splitChars);
            for (var i = 0; i < columns.Length; i++)
            {
                // Empty header cells, such as one from a trailing tab, are skipped because
                // Substring(0, 1) throws on an empty string. They match no case, so their data
                // cells are ignored.
                if (string.IsNullOrEmpty(columns[i]))
                    continue;
                // Only the first character changes: "maxLevel" becomes "MaxLevel" and matches,
                // while "maxlevel" becomes "Maxlevel", matches nothing, and leaves that field
                // unset in every row.
                columns[i] = columns[i].Substring(0, 1).ToUpperInvariant() + columns[i].Substring(1);
            }
            // Stops at the first empty line or at the end of the stream, so rows after a blank
            // line are never parsed.
            for (var dataLine = sr.ReadLine(); !string.IsNullOrEmpty(dataLine); dataLine = sr.ReadLine())
            {
                // A row with fewer cells than the header throws IndexOutOfRangeException once a
                // matched column's index passes its end.
                var datas = dataLine.Split(m_splitChars);
                var sp = new IHero();
                for (var i = 0; i < columns.Length; i++)
                {
                    // Columns are matched by name, so their order in the file is free. If a name
                    // is repeated in the header, the later column overwrites the earlier value.
                    switch (columns[i])
                    {
                        case "Id":
                            sp.Id = datas[i];
                            break;
                        case "MaxLevel":
                            sp.MaxLevel = ConvertType.ToInt(datas[i]);
                            break;
                        case "Quality":
                            sp.Quality = ConvertType.ToInt(datas[i]);
                            break;
                        case "BreakLvLimit":
                            sp.BreakLvLimit = ConvertType.ToInt(datas[i]);
                            break;
                        case "Star": 
                            sp.Star = ConvertType.ToInt(datas[i]);
                            break;
                        case "Job":
                            sp.Job = ConvertType.ToInt(datas[i]);
                            break;
                        case "JobSub":
                            sp.JobSub = ConvertType.ToInt(datas[i]);
                            break;
                        case "IsBothHands":
                            sp.IsBothHands = ConvertType.ToInt(datas[i]);
                            break;
                        case "Gift":
                            sp.Gift = datas[i];
                            break;
                        case "Fetters":
                            sp.Fetters = ConvertType.ToArrayString(datas[i]);
                            break;
                        case "ChipNum":
                            sp.ChipNum = ConvertType.ToInt(datas[i]);
                            break;
                        case "ActiveSkill":
                            sp.ActiveSkill = datas[i];
                            break;
                        case "PassiveSkill":
                            sp.PassiveSkill = datas[i];
                            break;
                        case "CycleSkill":
                            sp.CycleSkill = ConvertType.ToArrayString(datas[i]);
                            break;
                        case "CycleActCount":
                            sp.CycleActCount = ConvertType.ToInt(datas[i]);
                            break;
                        case "HideSkill":
                            sp.HideSkill = datas[i]; 
                            break;
                        case "HideSkillFood":
                            sp.HideSkillFood = datas[i]; 
                            break;
                        case "Mp":
                            sp.Mp = ConvertType.ToFloat(datas[i]);
                            break;
                        case "BattleProperty":
                            sp.BattleProperty = ConvertType.ToArrayFloat(datas[i]);
                            break;
                        case "BattleIncrease":
                            sp.BattleIncrease = ConvertType.ToArrayFloat(datas[i]);
                            break;
                        // The label keeps a lower-case "by", so a header "battleIncreaseBy10"
                        // normalizes to a different string and is ignored.
                        case "BattleIncreaseby10": 
                            sp.BattleIncreaseby10 = ConvertType.ToArrayFloat(datas[i]);
                            break;
                        case "ExtendProperty":
                            sp.ExtendProperty = ConvertType.ToArrayFloat(datas[i]);
                            break;
                        case "AttackSpeed":
                            sp.AttackSpeed = ConvertType.ToFloat(datas[i]);
                            break;
                        case "ElementMain":
                            sp.ElementMain = ConvertType.ToInt(datas[i]);
                            break;
                        case "ElementProperty":
                            sp.ElementProperty = ConvertType.ToArrayInt(datas[i]);
                            break;
                        case "Face":
                            sp.Face = ConvertType.ToArrayString(datas[i]);
                            break;
                        case "NeedNum":
                            sp.NeedNum = ConvertType.ToInt(datas[i]);
                            break;
                        case "Equip":
                            sp.Equip = ConvertType.ToArrayString(datas[i]); 
                            break;
                        case "HeroComposePirce": 
                            sp.HeroComposePirce = ConvertType.ToArrayInt(datas[i]); 
                            break;
                        case "DropHeroChip": 
                            sp.DropHeroChip = ConvertType.ToArrayString(datas[i]); 
                            break;
                        case "Icon": 
                            sp.Icon = datas[i]; 
                            break;
                        case "QualityValue": 
                            sp.QualityValue = ConvertType.ToInt(datas[i]); 
                            break;
                        case "StarValue": 
                            sp.StarValue = ConvertType.ToInt(datas[i]); 
                            break;
                        case "GiftValue": 
                            sp.GiftValue = ConvertType.ToInt(datas[i]); 
                            break;
                    }

                }
                // The indexer overwrites instead of throwing, so when two rows share an Id the
                // later row replaces the earlier one.
                dataDic[sp.Id] = sp;
            }

            return dataDic;
        }
    }
}
